/*
 * Turns the building's levels into shuffled stacks and hands pieces out one at a time, finishing
 * each level before starting the next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class HPContainer
{
    private List<Stack<Pezzo>> levels;
    private int currentLevel = 0;
    public HPContainer(Building building)
    {
        this.levels = new List<Stack<Pezzo>>();


        foreach (List<Pezzo> level in building.levels)
        {
            level.Shuffle();
            // The shuffle works in place, so the building's own lists are reordered too, and the
            // stack pops the list's last element first.
            this.levels.Add(new Stack<Pezzo>(level));
        }
    }

    public Pezzo GetNextHousePiece()
    {
        if(currentLevel >= this.levels.Count)
        {
            return null;
        }
        Pezzo result = this.levels[currentLevel].Pop();

        if (this.levels[currentLevel].Count == 0)
        {
            currentLevel++;
        }
        return result;
    }
}
