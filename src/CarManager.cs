using System.Collections.Generic;
using UnityEngine;

public class CarManager
{
    public static readonly CarManager Instance = new CarManager();
    // Each car's id is its index here and in CarsView.cars.
    public List<Car> carList = new List<Car>
    {
        new Car(0, "Roadster", 0),
        new Car(1, "Coupe", 5000),
        new Car(2, "Muscle", 10000),
        new Car(3, "Supercar", 20000)
    };
    public Car currentCar;
    // The colour on the shown model, which ApplyColor saves.
    public Color currentColor;

    CarManager()
    {
        currentCar = carList[0];
    }

    public Car GetNextCar()
    {
        currentCar = carList[(currentCar.id + 1) % carList.Count];
        return currentCar;
    }

    public Car GetPreCar()
    {
        currentCar = carList[(currentCar.id + carList.Count - 1) % carList.Count];
        return currentCar;
    }
}
