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
        List<List<Pezzo>> buildingLevels = building.levels;

        this.levels = new List<Stack<Pezzo>>();


        foreach (List<Pezzo> level in buildingLevels)
        {
            level.Shuffle();
            Stack<Pezzo> stck = new Stack<Pezzo>(level);
            this.levels.Add(stck);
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
