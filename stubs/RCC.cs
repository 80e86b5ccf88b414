// Stand-in for the RCC car controller asset and for RG_RotateAround: only the members that the
// game uses. The camera keeps the car it follows and steps through its views.
using UnityEngine;

public class RCC_Settings
{
    public static readonly RCC_Settings Instance = new RCC_Settings();
    public bool useSteeringWheelForSteering, useAccelerometerForSteering;
}

public class RCC_Camera : MonoBehaviour
{
    public enum CameraMode { Chase, Hood, Top }

    public CameraMode cameraMode;
    public Transform playerCar;

    public void ChangeCamera() => cameraMode = (CameraMode)(((int)cameraMode + 1) % 3);
}

public class RG_RotateAround : MonoBehaviour
{
    public static bool is_rotate;
}
