/*
 * Builds one Car per player prefab in GameContext, taking its price from GameData.carPrice by the
 * same index, and moves the current car forward or back through that list with wraparound.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarManager : Singleton<CarManager>
{
    public List<Car> cars = new List<Car>();
    public Car currentCar;
    public Color currentColor;

    public CarManager()
    {
        GameObject[] prefabs = GameContext.gameContext.prefabs;
        for (int i = 0; i < prefabs.Length; i++)
        {
            cars.Add(new Car { id = i, name = prefabs[i].name, price = GameData.carPrice[i] });
        }
        currentCar = cars[0];
        currentColor = currentCar.color;
    }

    public Car GetNextCar()
    {
        // Car ids equal list indexes, so with four cars id 3 wraps to 0.
        currentCar = cars[(currentCar.id + 1) % cars.Count];
        return currentCar;
    }

    public Car GetPreCar()
    {
        // Adding Count before subtracting keeps the index non-negative: with four cars, id 0 gives
        // (0 + 4 - 1) % 4 = 3.
        currentCar = cars[(currentCar.id + cars.Count - 1) % cars.Count];
        return currentCar;
    }
}
