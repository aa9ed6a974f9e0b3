// Stand-in for the car controller's settings (RCC_Settings): only the two steering flags that
// PlayUI sets. No vehicle is driven.
public class RCC_Settings
{
    static RCC_Settings instance;

    public static RCC_Settings Instance
    {
        get { return instance ?? (instance = new RCC_Settings()); }
    }

    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
}
