/*
 * Draws a steering-wheel texture with IMGUI in a square centred on the object's local position and
 * lets the player turn it by dragging with the mouse or a touch. The resulting rotation in degrees
 * is kept in the static steering.angle for other code to read; releasing sets it to 0.1.
 */
using System;
using UnityEngine;

	public class steering : MonoBehaviour
	{
		public Vector2 size = new Vector2(128f, 128f);
		
		public Texture2D texture;
		
		private Vector2 pos = new Vector2(0f, 0f);

		private Rect rect;

		private Vector2 pivot;

		private bool rotating;

		private float initialMouseAngle;
		
		private bool nowLerp = false;
		
		public static float angle=0;

		
		private void Start()
		{
			this.UpdateSettings();
		}
		
		private void UpdateSettings()
		{
			this.pos = new Vector2(base.transform.localPosition.x, base.transform.localPosition.y);
			// The local position is used directly as GUI pixels: pos (200,600) with size 128 gives
			// a rect from 136 to 264 across and 536 to 664 down, with its pivot at (200,600).
			this.rect = new Rect(this.pos.x - this.size.x * 0.5f, this.pos.y - this.size.y * 0.5f, this.size.x, this.size.y);
			this.pivot = new Vector2(this.rect.xMin + this.rect.width * 0.5f, this.rect.yMin + this.rect.height * 0.5f);
		}
		
		
		private void OnGUI()
		{
			// Only in the editor is the rect recomputed every frame, so moving the object there
			// moves the wheel.
			if (Application.isEditor)
			{
				this.UpdateSettings();
			}
			

			Vector2 mouse = Input.mousePosition;
			// Input.mousePosition starts at the bottom left, while GUI coordinates start at the
			// top left.
			mouse.y = Screen.height - mouse.y;

			if (Input.GetMouseButtonDown(0) && this.rect.Contains(mouse))
			{
				Vector2 grabOffset = mouse - this.pivot;
				// Subtracting the current angle stops a jump: with the wheel at 30° and a grab at
				// 90°, the stored angle is 60°, so dragging to 100° turns the wheel to 40°.
				this.initialMouseAngle = Mathf.Atan2(grabOffset.y, grabOffset.x) - steering.angle * Mathf.Deg2Rad;
				this.rotating = true;
			}
			else if (Input.GetMouseButton(0) && this.rotating)
			{
				Vector2 dragOffset = mouse - this.pivot;
				steering.angle = (Mathf.Atan2(dragOffset.y, dragOffset.x) - this.initialMouseAngle) * Mathf.Rad2Deg;
				print("value of angle"+ steering.angle);
				
				
			}
			else if(Input.GetMouseButtonUp(0))
			{
			    steering.angle = 0.1f;
				this.rotating = false;
			}
			
			// The matrix is saved and restored so the rotation applies only to this texture.
			Matrix4x4 matrix = GUI.matrix;
			GUIUtility.RotateAroundPivot(steering.angle, this.pivot);
			GUI.DrawTexture(this.rect, this.texture);
			GUI.matrix = matrix;
			}
		
		private void Update()
		{
		}
        
	}
