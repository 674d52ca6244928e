/*
 * Keeps a visible wheel in line with its WheelCollider each frame. A ray cast down from the
 * collider centre, up to suspension distance plus radius, places the wheel one radius above the
 * ground, or else at full suspension extension. Spin and steering are then taken from the
 * collider's rpm and steerAngle.
 */
using UnityEngine;

	public class wheelalign : MonoBehaviour
	{

		private float rotationvalue;

		public WheelCollider corresponding;
		
		private void Start()
		{
		}
		
		private void Update()
		{
			RaycastHit raycastHit;
			Vector3 wheelCenter = this.corresponding.transform.TransformPoint(this.corresponding.center);
			if (Physics.Raycast(wheelCenter, -this.corresponding.transform.up, out raycastHit, this.corresponding.suspensionDistance + this.corresponding.radius))
			{
				base.transform.position = raycastHit.point + this.corresponding.transform.up * this.corresponding.radius;
			}
			else
			{
				base.transform.position = wheelCenter - this.corresponding.transform.up * this.corresponding.suspensionDistance;
			}
			// rpm times 6 gives degrees per second (360/60): 100 rpm spins the wheel 600° each
			// second.
			this.rotationvalue = this.rotationvalue + this.corresponding.rpm * 6f * Time.deltaTime;
			base.transform.rotation = this.corresponding.transform.rotation * Quaternion.Euler(this.rotationvalue, this.corresponding.steerAngle, 0f);
			
		}
		
		private void OnCollisionEnter(Collision col)
		{
			// Anything that collides becomes a child of this wheel and follows its movement and
			// spin.
			if (col.gameObject)
			{
				col.transform.parent = base.transform;
			}
		}
	}
