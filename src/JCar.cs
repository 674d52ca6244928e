using UnityEngine;

/// <summary>
/// Gearbox and motor of a car on WheelColliders: the ratio of the current gear (index 0 is reverse,
/// negative) turns the accelerator into motor torque on the driven wheels.
/// </summary>
public class JCar : MonoBehaviour {
	public enum JWheelType { Front, Back, All }

	[System.Serializable]
	public class WheelData {
		public WheelCollider col;
		public bool front;
	}

	public WheelData[] wheels;
	public JWheelType wheelDrive = JWheelType.Back;
	public float[] gearRatios = {-20f, 20f, 12f, 8f, 6f, 5f};
	public float engineTorque = 100f;
	public float idleRPM = 800f;
	public float maxSteerAngle = 30f;
	public int CurrentGear = 1;

	bool IsDriven (WheelData wheel)
	{
		return wheelDrive == JWheelType.All || (wheelDrive == JWheelType.Front) == wheel.front;
	}

	/// <summary>
	/// The driven wheels' mean rpm through the current gear, never below idle.
	/// </summary>
	public float MotorRPM {
		get {
			float rpm = 0;
			int driven = 0;
			foreach (WheelData wheel in wheels) {
				if (IsDriven (wheel)) {
					rpm += wheel.col.rpm;
					driven++;
				}
			}
			return Mathf.Max (idleRPM, rpm / driven * gearRatios [CurrentGear]);
		}
	}

	public void ShiftUp ()
	{
		if (CurrentGear < gearRatios.Length - 1)
			CurrentGear++;
	}

	public void ShiftDown ()
	{
		if (CurrentGear > 0)
			CurrentGear--;
	}

	/// <summary>
	/// Front wheels steer by steer times the largest angle; driven wheels get accel times the gear's
	/// ratio times the engine torque, the others none.
	/// </summary>
	public void HandleMotor (float steer, float accel)
	{
		foreach (WheelData wheel in wheels) {
			if (wheel.front)
				wheel.col.steerAngle = steer * maxSteerAngle;
			wheel.col.motorTorque = IsDriven (wheel) ? accel * gearRatios [CurrentGear] * engineTorque : 0;
		}
	}
}
