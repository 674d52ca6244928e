/*
 * Builds a rigid body carrying a JCar with two front and two back wheel colliders, then checks
 * through the car's public members three things: that shifting stops at both ends, that
 * HandleMotor steers only the front wheels and drives the wheels of the chosen drive type, and
 * that MotorRPM follows the driven wheels through the gear ratio.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DrivingRulesTests
{
	readonly JCar car;

	/// <summary>A body with two front and two back wheel colliders, at rest.</summary>
	public DrivingRulesTests()
	{
		// Engine keeps static state shared by all tests, which is why the assembly turns off
		// parallel test runs and each test begins with a reset.
		Engine.Reset();
		GameObject body = new GameObject("body");
		body.AddComponent<Rigidbody>();
		car = body.AddComponent<JCar>();
		car.wheels = new JCar.WheelData[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject wheel = new GameObject("wheel" + i);
			wheel.transform.parent = body.transform;
			car.wheels[i] = new JCar.WheelData { col = wheel.AddComponent<WheelCollider>(), front = i < 2 };
		}
	}

	[Fact]
	public void ShiftingStopsAtReverseAndAtTheTopGear()
	{
		// The tests assume the car starts in gear 1, as the torque test does, so the second
		// ShiftDown checks that reverse, gear 0, is a floor.
		car.ShiftDown();
		car.ShiftDown();
		Assert.Equal(0, car.CurrentGear);
		for (int i = 0; i < 10; i++) car.ShiftUp();
		Assert.Equal(car.gearRatios.Length - 1, car.CurrentGear);
	}

	[Theory]
	[InlineData(JCar.JWheelType.Front, true, false)]
	[InlineData(JCar.JWheelType.Back, false, true)]
	[InlineData(JCar.JWheelType.All, true, true)]
	public void HandleMotorSteersTheFrontAndDrivesTheWheelsOfTheDriveType(JCar.JWheelType drive, bool frontDriven, bool backDriven)
	{
		car.wheelDrive = drive;
		car.HandleMotor(0.5f, 2);
		// Expected torque is the second argument, 2, times the gear 1 ratio times engineTorque.
		// For example, with front drive, back wheel 2 must get 0.
		float torque = 2 * car.gearRatios[1] * car.engineTorque;
		Assert.Equal(0.5f * car.maxSteerAngle, car.wheels[0].col.steerAngle);
		Assert.Equal(0, car.wheels[3].col.steerAngle);
		Assert.Equal(frontDriven ? torque : 0, car.wheels[1].col.motorTorque);
		Assert.Equal(backDriven ? torque : 0, car.wheels[2].col.motorTorque);

		car.ShiftDown();
		car.HandleMotor(0, 2);
		// In reverse, a driven wheel must push backwards: back wheel 2 when the back wheels are
		// driven, otherwise front wheel 0.
		Assert.True(car.wheels[backDriven ? 2 : 0].col.motorTorque < 0);
	}

	[Fact]
	public void MotorRpmFollowsTheDrivenWheelsThroughTheGearAndNeverFallsBelowIdle()
	{
		Assert.Equal(car.idleRPM, car.MotorRPM);
		car.wheels[2].col.rpm = 100;
		car.wheels[3].col.rpm = 200;
		car.wheels[0].col.rpm = 900;
		// Only back wheels 2 and 3 count: (100 + 200) / 2 = 150, times the gear 1 ratio. Front
		// wheel 0, at 900, is left out.
		Assert.Equal(150 * car.gearRatios[1], car.MotorRPM);
		car.ShiftDown();
		// After the shift into reverse the wheels still turn, yet the expected value is idleRPM.
		Assert.Equal(car.idleRPM, car.MotorRPM);
	}
}
