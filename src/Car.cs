using UnityEngine;

/// <summary>
/// A car model. The lock and the four levels are kept in PlayerPrefs under the car's name followed
/// by the field; the colour under the name alone, as CarsViewPresenter.ApplyColor saves it.
/// </summary>
public class Car
{
    public int id;
    public string name;
    public int price;
    public Color color;

    public Car(int id, string name, int price)
    {
        this.id = id;
        this.name = name;
        this.price = price;
        color = PreviewLabs.PlayerPrefs.GetColor(name, Color.white);
    }

    public bool Locked
    {
        get { return PreviewLabs.PlayerPrefs.GetInt(name + "Locked", price > 0 ? 1 : 0) == 1; }
        set { PreviewLabs.PlayerPrefs.SetInt(name + "Locked", value ? 1 : 0); }
    }

    public int SpeedLevel
    {
        get { return PreviewLabs.PlayerPrefs.GetInt(name + "SpeedLevel", 0); }
        set { PreviewLabs.PlayerPrefs.SetInt(name + "SpeedLevel", value); }
    }

    public int BrakeLevel
    {
        get { return PreviewLabs.PlayerPrefs.GetInt(name + "BrakeLevel", 0); }
        set { PreviewLabs.PlayerPrefs.SetInt(name + "BrakeLevel", value); }
    }

    public int FuelLevel
    {
        get { return PreviewLabs.PlayerPrefs.GetInt(name + "FuelLevel", 0); }
        set { PreviewLabs.PlayerPrefs.SetInt(name + "FuelLevel", value); }
    }

    public int AccLevel
    {
        get { return PreviewLabs.PlayerPrefs.GetInt(name + "AccLevel", 0); }
        set { PreviewLabs.PlayerPrefs.SetInt(name + "AccLevel", value); }
    }
}
