/*
 * Creates one Map per GameData.mapPrice entry, with the id equal to the index and type One, and
 * starts on map 0.
 */
using System.Collections.Generic;

public class MapManager : Singleton<MapManager>
{
    public List<Map> mapList = new List<Map>();
    public Map currentMap;

    public MapManager()
    {
        for (int i = 0; i < GameData.mapPrice.Length; i++)
        {
            mapList.Add(new Map { Id = i, Price = GameData.mapPrice[i] });
        }
        currentMap = mapList[0];
    }
}
