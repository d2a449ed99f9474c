/*
 * Holds a perspective camera's position, direction, target and yaw/pitch/roll, and turns them into
 * view, view-projection and frustum data. The projection is rebuilt at once by the viewport and
 * clip/field-of-view setters. The other setters only store values and set the changed flag.
 * Update, called by the owner, rebuilds the view from position, target and up only when that flag
 * is set, then raises CameraChanged. In PositionBased style the target follows position plus look.
 * In TargetBased style Process places the camera zoomDist behind the target. The inverse matrices
 * are computed on first read and cached until the next Update.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Samples
{
	public class Camera
	{
	 	/// <summary>
	 	/// Raised only by the FarClipPlane setter, and only when the value actually differs.
	 	/// </summary>
	 	public event EventHandler FarChanged;
		protected void RaiseFarChanged()
		{
			if (FarChanged!= null)
			{
				FarChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Raised once per rebuild inside Update, after view, viewProjection and frustum hold their
		/// new values.
		/// </summary>
		public event EventHandler CameraChanged;
		protected void RaiseCameraChanged()
		{
			if (CameraChanged != null)
			{
				CameraChanged(this, EventArgs.Empty);
			}
		}

		private Viewport viewport;
		public Viewport Viewport
		{
		    get { return viewport; }
		    set
		    { 
		        viewport = value;
		        // Only a new aspect ratio rebuilds the projection; a same-ratio resize just stores
		        // the viewport that GetRay reads. For example, 800x600 gives 1.333..., which
		        // differs from the default 1.33.
		        if (aspectratio != value.AspectRatio)
		        {
		            aspectratio = value.AspectRatio;
					projection = Matrix.CreatePerspectiveFieldOfView(fov, aspectratio, nearPlane, farPlane);
					changed = true;
		        }
		    }
		}

		/// <summary>
		/// Its matrix is reassigned only in Update, so it lags any setter change until then.
		/// </summary>
		private BoundingFrustum frustum;
		public BoundingFrustum Frustum
		{
		    get {return frustum;}
		}

		/// <summary>
		/// view and viewProjection are valid only after Update; the two inverse fields are caches
		/// guarded by the Created flags.
		/// </summary>
		protected Matrix viewProjection, view, viewInverse, viewInverseTranspose, projection;
		protected Vector3 position, look, up, right;
		private bool viewInverseCreated, viewInverseTransposeCreated, changed;
		protected float fov = MathHelper.PiOver4;
		protected float aspectratio = 1.33f;
		protected float farPlane = 128.0f;
		protected float nearPlane = .01f;

		public Matrix View
		{
			get { return view; }
		}

		public Matrix Projection
		{
			get { return projection; }
		}

		/// <summary>
		/// Rebuilds the projection even when the value is unchanged; the view picks it up at the
		/// next Update.
		/// </summary>
		public virtual float FieldOfView
		{
			set
			{
				fov = value;
				projection = Matrix.CreatePerspectiveFieldOfView(fov, aspectratio, nearPlane, farPlane);
				changed = true;
			}
			get { return fov; }
		}
		
		public virtual float NearClipPlane
		{
			set
			{
				nearPlane = value;
				projection = Matrix.CreatePerspectiveFieldOfView(fov, aspectratio, nearPlane, farPlane);
				changed = true;
			}
			get { return nearPlane; }
		}
		
		public virtual float FarClipPlane
		{
			set
			{
				if (farPlane != value)
				{
					farPlane = value;
					projection = Matrix.CreatePerspectiveFieldOfView(fov, aspectratio, nearPlane, farPlane);
					changed = true;
					RaiseFarChanged();
				}
			}
			get { return farPlane; }
		}

		public Matrix ViewProjection
		{
		    get{return viewProjection;}
		}
		  
		public Matrix ViewInverse
		{
			get
			{
				// Update clears this flag, so the inversion runs at most once per rebuilt view.
				if (!viewInverseCreated )
				{
					Matrix.Invert(ref view, out viewInverse);
					viewInverseCreated = true;
				}
			    return viewInverse;
			}
		}

		public Matrix ViewInverseTranspose
		{
		    get
		    {
				if (!viewInverseTransposeCreated)
				{
					// Shares the viewInverse cache with ViewInverse, so reading either one first
					// fills it for both.
					if (!viewInverseCreated)
					{
						Matrix.Invert(ref view, out viewInverse);
						viewInverseCreated = true;
					}
					Matrix.Transpose(ref viewInverse, out viewInverseTranspose);
					viewInverseTransposeCreated = true;
				}
				return viewInverseTranspose;
		    }
		}
		
		protected float yaw, pitch, roll;

		public virtual float Yaw
		{
			get {return yaw;}
			set
			{
				if (value != yaw)
				{
					yaw = value;

					// Wraps by one turn only: 7 becomes about 0.717 and -1 becomes about 5.283,
					// but a value beyond two turns stays outside 0..2π.
					if (yaw > MathHelper.TwoPi)
					{
						yaw -= MathHelper.TwoPi;
					} 
					else if (yaw < 0)
					{
						yaw += MathHelper.TwoPi;
					}
					changed = true;
					// In TargetBased style the directions are instead derived in Process during
					// Update.
					if (currentStyle == CameraStyle.PositionBased)
					{
						CreateDirections();
					}
				}
			}
		}

		public virtual float Roll
		{
			get {return roll;}
			set
			{
				if (roll != value)
				{
				    roll = value;
				    if (roll > MathHelper.TwoPi)
				    {
				        roll -= MathHelper.TwoPi;
				    }
				    else if (roll < 0)
				    {
				        roll += MathHelper.TwoPi;
				    }
					changed = true;
					if (currentStyle == CameraStyle.PositionBased)
					{
						CreateDirections();
					}
				}
			}
		}

		public virtual float Pitch
		{
			get {return pitch;}
			set
			{
				if (value != pitch)
				{
					pitch = value;
					// Pitch is clamped rather than wrapped, so 2 becomes π/2 (about 1.571).
					if (pitch > MathHelper.PiOver2)
					{
						pitch = MathHelper.PiOver2;
					}
					else if (pitch < -MathHelper.PiOver2)
					{
						pitch = -MathHelper.PiOver2;
					}
					changed = true;
					if (currentStyle == CameraStyle.PositionBased)
					{
						CreateDirections();
					}
				}
			}
		}

		protected void CreateDirections()
		{
            // Goes through the Direction and Up setters so the flag is set and, in PositionBased
            // style, the target moves to position + look.
            Matrix b = Matrix.CreateFromYawPitchRoll(yaw, pitch, roll);
		    Direction = b.Forward;
		    Up = b.Up;
		    right = b.Right;
		}

		public Vector3 Direction
		{
		    get {return look;}
		    set 
		    {
		        look = value;
		        changed = true;
		        if(currentStyle == CameraStyle.PositionBased)
		        {
		            // Update's CreateLookAt aims at target, so the target must stay one look
		            // vector ahead for a new direction to show.
		            target = position + look;
		        }
		    }
		}

		public Vector3 Right
		{
		    get {return right;}
		}

		public Vector3 Position
		{
			get {return position;}
			set
			{
				position = value;
				changed = true;
				if (currentStyle == CameraStyle.PositionBased)
				{
					target = position + look;
				}
			}
		}

		public Vector3 Up
		{
		    get {return up;}
			set
			{
				up = value;
				changed = true;
			}
		}

		/// <summary>
		/// Any change in this constructor is picked up by the first Update. CreateDirections runs
		/// last, so the passed up vector is replaced by the one derived from the angles.
		/// </summary>
		public Camera(Vector3 position, float yaw, float pitch, float roll, Vector3 up, float farPlane)
		{
			this.farPlane = farPlane;
			this.frustum = new BoundingFrustum(viewProjection);
			this.position = position; this.yaw = yaw; this.pitch = pitch; this.roll = roll; this.up = up;
			currentStyle = CameraStyle.PositionBased;
			minZoomDist = 0.01f;
			planeVec = Vector3.Zero;
			planeNormal = new Vector3(0, 1, 0);
			rotationSpeed = 0.01f;
			zoomSpeed = 0.01f;
			zoomDist = 1.0f;
			changed = true;
			projection = Matrix.CreatePerspectiveFieldOfView(fov, aspectratio, nearPlane, farPlane);
			CreateDirections();
		}

		public Camera(Vector3 position, Vector3 up, float farPlane) : this(position, 0f, 0f, 0f, up, farPlane) {}

		private float minZoomDist;

		public float MinZoomDistance
		{
			get {return minZoomDist;}
			set {minZoomDist = value;}
		}

		private Vector3 planeNormal, planeVec;

		private float rotationSpeed;

		private Vector3 target;

		private float zoomDist, zoomSpeed;

		public float RotationFactor
		{
			get {return rotationSpeed;}
			set {rotationSpeed = value;}
		}

		public virtual void Move(float deltaX, float deltaY, float deltaZ)
		{
			// Each Position assignment moves the target along in PositionBased style, keeping the
			// direction unchanged.
			if (deltaY != 0) Position += up * deltaY; // up is |1|
			if (deltaZ != 0) Position += look * deltaZ; // look is |1|
			if (deltaX != 0) Position += right * deltaX; // right is |1|
		}

		public Ray GetRay(int x, int y)
		{
			// get the x and y location in Normalized device coordinates (from -1 to 1)
			float xLoc = (2.0f * x / viewport.Width - 1) / projection.M11;
			// Screen y grows downward, hence the minus sign; dividing by M11 and M22 undoes the
			// projection scale. The centre pixel (Width/2, Height/2) gives (0, 0), straight ahead.
			float yLoc = -(2.0f * y / viewport.Height - 1) / projection.M22;
			// create a direction vector in view space (forward would be (0, 0, -1))
			Vector3 dirInViewSpace = new Vector3(xLoc, yLoc, -1);
			// convert to world space with the view matrix, ignoring the translation component
            Vector3 dir;
            // The inverse view maps view space to world space; TransformNormal drops translation,
            // and the ray starts at position instead.
            Matrix m = Matrix.Invert(view);
            Vector3.TransformNormal(ref dirInViewSpace, ref m, out dir);
			// change the above line to a call to Vector3.Transform() if you want perspective-correct mouse selection
			return new Ray(position, dir);
		}

		public CameraStyle Style
		{
			get {return currentStyle;}
			set 
			{ 
				// Switching style recomputes nothing here; TargetBased values are rebuilt by
				// Process on the next Update.
				currentStyle = value;
				changed = true;
			}
		} private CameraStyle currentStyle = CameraStyle.PositionBased;

		public void SetTargetAndPosition(Vector3 target, Vector3 position)
		{
			// Assigned to fields, not through the setters, so the Position setter cannot first
			// move the target to position + look.
			this.target = target;
			this.position = position;
			changed = true;
			if (currentStyle == CameraStyle.PositionBased)
			{
				look = this.target - this.position;
				look.Normalize();
			}
		}
		
		/// <summary>
		/// Applies the same wrap and clamp as the single setters. In PositionBased style the
		/// directions are rebuilt once at the end, even when no angle changed.
		/// </summary>
		public void SetYawPitchRoll(float yaw, float pitch, float roll)
		{
			if (yaw != this.yaw)
			{
				this.yaw = yaw;

				if (this.yaw > MathHelper.TwoPi)
				{
					this.yaw -= MathHelper.TwoPi;
				} 
				else if (this.yaw < 0)
				{
					this.yaw += MathHelper.TwoPi;
				}
				changed = true;
			}
			if (pitch != this.pitch)
			{
				this.pitch = pitch;

				if (this.pitch > MathHelper.PiOver2)
				{
					this.pitch = MathHelper.PiOver2;
				} 
				else if (this.pitch < -MathHelper.PiOver2)
				{
					this.pitch = -MathHelper.PiOver2;
				}
				changed = true;
			}
			if (this.roll != roll)
			{
			    this.roll = roll;
			    if (this.roll > MathHelper.TwoPi)
			    {
			        this.roll -= MathHelper.TwoPi;
			    }
			    else if (this.roll < 0)
			    {
			        this.roll += MathHelper.TwoPi;
			    }
				changed = true;
			}
			if (currentStyle == CameraStyle.PositionBased)
			{
				CreateDirections();
			}
		}

		public Vector3 TargetPosition
		{
			get {return target;}
			set
			{
				// An equal target sets no flag and forces no view rebuild.
				if (!target.Equals(value))
				{
					target = value;
					changed = true;
					if (currentStyle == CameraStyle.PositionBased)
					{
						look = target - position;
						look.Normalize();
					}
				}
			}
		}

		public float ZoomDistance
		{
			get {return zoomDist;}
			set
			{
				// Only Process in TargetBased style reads this distance.
				if (zoomDist != value)
				{
					zoomDist = value;
					changed = true;
				}
			}
		}

		public float ZoomFactor
		{
			get {return zoomSpeed;}
			set {zoomSpeed = value;}
		}

		/// <summary>
		/// Sets the flag first so Update rebuilds even when nothing changed.
		/// </summary>
		public void ForceUpdate()
		{
			changed = true;
			Update();
		}

		protected virtual void Process()
		{
			switch (currentStyle)
			{
				case CameraStyle.TargetBased:
					// Roll is ignored in this style. With yaw and pitch 0, look is (0, 0, -1), so
					// a target at the origin and zoomDist 1 put the camera at (0, 0, 1).
					Matrix rotMatrix = Matrix.CreateRotationX(pitch) * Matrix.CreateRotationY(yaw);
					look = rotMatrix.Forward; look.Normalize();
					up = rotMatrix.Up; up.Normalize();
					right = rotMatrix.Right; right.Normalize();
					position.X = target.X - zoomDist * look.X;
					position.Y = target.Y - zoomDist * look.Y;
					position.Z = target.Z - zoomDist * look.Z;
					break;
			}
		}
		
		public void RebuildYawPitch()
		{
			// Pitch is written to the field first, so unlike Yaw it triggers no clamp and no
			// direction rebuild, and the Yaw setter rebuilds look from it. Asin needs look to have
			// unit length, Acos its level part scaled to unit length (a straight vertical look,
			// with no level part, gives Acos(0)). For example, look (0, 0, 1) gives Yaw = pi and
			// pitch = 0.
			pitch = (float) System.Math.Asin(look.Y);
			double level = System.Math.Max(System.Math.Sqrt(look.X * look.X + look.Z * look.Z), 1e-9);
			if (look.X < 0) { Yaw = (float) (System.Math.PI - System.Math.Acos(look.Z / level)); }
			else { Yaw = (float) (System.Math.PI + System.Math.Acos(look.Z / level)); }
		}

		public virtual void Update()
		{
			if (changed)
			{
				Process();
				
				// Runs after Process so that TargetBased position and up are current.
				view = Matrix.CreateLookAt(position, target, up);
				viewProjection = view * projection;
				frustum.Matrix = viewProjection;
				// The view changed, so both cached inverses are stale.
				viewInverseCreated = false;
				viewInverseTransposeCreated = false;
				RaiseCameraChanged();
				// Cleared last, after handlers have run, so the next Update does nothing until a
				// setter flags a change.
				changed = false;
			}
		}
	}

	/// <summary>
	/// Whether the camera keeps its position and turns its target, or keeps its target.
	/// </summary>
	public enum CameraStyle
	{
		/// <summary>
		/// Setting angles, direction or position moves the target; the position is kept.
		/// </summary>
		PositionBased,
		/// <summary>
		/// Each Update recomputes position and directions from the target, pitch, yaw and zoom
		/// distance.
		/// </summary>
		TargetBased
	}
}
