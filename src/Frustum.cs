using Uno;
using Uno.UX;
using Uno.Geometry;
using Selvarix.Scripting;
using Selvarix.Designer;

namespace Selvarix.Entities
{
	/** A component which `Entity`s can have that places constraints on what's visible through them.
	*/
	[ComponentOf("Selvarix.Entities.Entity")]
	[RequiredComponent("Selvarix.Entities.Transform3D")]
	public class Frustum : Component
	{
		float fovRadians;
		float aspect;
		float zNear;
		float zFar;
		bool _hasExplicitAspect = false;
		float _explicitAspect = 1.0f;

		[Hide] public float FovRadians
		{
			get { return fovRadians; }
			set { fovRadians = value; }
		}

		[DesignerName("Field of view")]
		public float FovDegrees
		{
			// Degrees are derived from the stored radians; for example the default PI/4 reads back
			// as 45.
			get { return FovRadians / Math.PIf * 180.0f; }
			set { FovRadians = value / 180.0f * Math.PIf; }
		}

		public float ZNear
		{
			get { return zNear; }
			set { zNear = value; }
		}

		public float ZFar
		{
			get { return zFar; }
			set { zFar = value; }
		}

		/** True if the `ExplicitAspect` property has been set. */
		public bool HasExplicitAspect { get { return _hasExplicitAspect; } }
		/** Allows overriding the aspect ratio calculated from the viewport size.
			Can also be controlled with the `ResetExplicitAspect` method.
		*/
		public float ExplicitAspect { get { return _explicitAspect; } set { _explicitAspect = value; _hasExplicitAspect = true; } }

		/*
		    Provides the view matrix of the camera.
		*/
		public Float4x4 View
		{
			// The view is the inverse of the owning entity's world matrix, so the component only
			// works once attached.
			get { return Entity.WorldTransformInverse; }
		}

		/*
		    Provides the inverted view matrix of the camera.
		*/
		public Float4x4 InverseView
		{
			get { return Entity.WorldTransform; }
		}

		public Frustum(float fovRadians, float znear, float zfar)
		{
			FovRadians = fovRadians;
			ZNear = znear;
			ZFar = zfar;
		}

		public Frustum()
		{
			FovRadians = Math.PIf / 4;
			ZNear = 1;
			ZFar = 1000;
		}

		protected override void OnAdded(Entity e) {}
		protected override void OnRemoved(Entity e) {}

		/** Resets the `ExplicitAspect` property. */
		public void ResetExplicitAspect()
		{
			_hasExplicitAspect = false;
		}

		/**
		    Resets the camera to a default parameter set.
		*/
		public void Reset()
		{
			// Same values as the parameterless constructor; the explicit aspect is left untouched.
			FovRadians = Math.PIf / 4;
			ZNear = 1;
			ZFar = 1000;
		}

		/** Returns a frustum that can be used for culling from the cameras viewpoint.
		    Defaults to using the complete viewport. */
		public Uno.Geometry.Frustum GetFrustumGeometry(float aspect, Rect rect)
		{
			// Camera basis vectors come from the entity's world matrix; dir is local +Z, which is
			// the view's backward axis.
			var camPos = Vector.TransformCoordinate(new Float3(0,0,0), InverseView);
			var right = Vector.TransformNormal(new Float3(1,0,0), InverseView);
			var up = Vector.TransformNormal(new Float3(0,1,0), InverseView);
			var dir = Vector.TransformNormal(new Float3(0,0,1), InverseView);

			// Half extents of the near plane: with fov PI/4, tan is about 0.414, so at zNear 1 and
			// aspect 2 these are about 0.83 and 0.41.
			float tan = Math.Tan(fovRadians * 0.5f);
			float tan2 = tan * aspect;
			float rx = zNear * tan2;
			float ry = zNear * tan;

			var farCenter = camPos + dir * zFar;
			var nearCenter = camPos + dir * zNear;

			Uno.Geometry.Frustum fru;

			fru.Near   = new Plane(nearCenter, -dir);
			fru.Far    = new Plane(farCenter,  dir);
			fru.Left   = new Plane(camPos, Vector.Cross(Vector.Normalize((nearCenter - (right * (rx * rect.Left  )))  - camPos), up));
			fru.Bottom = new Plane(camPos, Vector.Cross(Vector.Normalize((nearCenter + (up    * (ry * rect.Bottom))) - camPos), right));
			fru.Top    = new Plane(camPos, Vector.Cross(right, Vector.Normalize(nearCenter + (up    * (ry * rect.Top))    - camPos)));
			fru.Right  = new Plane(camPos, Vector.Cross(up, Vector.Normalize((nearCenter - (right * (rx * rect.Right)))  - camPos)));

			// Planes are normalized before the near plane is flipped, so flipping keeps unit
			// length.
			fru.Normalize();

			// near plane has to be opposite
			fru.Near.Normal *= -1;
			fru.Near.D *= -1;

			return fru;
		}

		public Uno.Geometry.Frustum GetFrustumGeometry(float aspect)
		{
			// The rect (-1,1,1,-1) covers the whole viewport as left, top, right, bottom.
			return GetFrustumGeometry(aspect, new Rect(-1,1,1,-1));
		}

		public Float4x4 GetProjection(float aspect)
		{
			return Matrix.PerspectiveRH(FovRadians, aspect, ZNear, ZFar);
		}

		public Float4x4 GetInverseProjection(float aspect)
		{
			return Matrix.Invert(GetProjection(aspect));
		}

		public Float4x4 GetViewProjection(float aspect)
		{
			return Matrix.Mul(View, GetProjection(aspect));
		}

		public Float4x4 GetInverseViewProjection(float aspect)
		{
			return Matrix.Invert(GetViewProjection(aspect));
		}

		public Float4x4 GetView(float aspect)
		{ 
			return View;
		}

		/**
		    Returns a world space ray that projects from the camera's position through the pixel specified.

		    assumes you are trying to cast a ray in a window/viewport coordinates typical of the mouse position (ie origin at top left)
		*/
		public Ray PixelToWorldRay(Int2 pos, Int2 viewportSize)
		{
			return PixelToWorldRay(new Float2(pos.X, pos.Y), new Float2(viewportSize.X, viewportSize.Y));
		}

		/**
		    Returns a world space ray that projects from the camera's position through the pixel specified.

		    assumes you are trying to cast a ray in a window/viewport coordinates typical of the mouse position (ie origin at top left)
		*/
		public Ray PixelToWorldRay(Float2 pos, Float2 viewportSize)
		{
			// Converts top-left pixel coordinates to device coordinates with Y up: in an 800x600
			// viewport, pixel (400,150) gives (0, 0.5).
			var normalizedDeviceCoordinates = new Float2( (pos.X / viewportSize.X)*2 - 1, (pos.Y / viewportSize.Y) * -2 + 1 );
			return GetWorldRay(viewportSize.Ratio, normalizedDeviceCoordinates);
		}

		/**
		    Given a device coordinate (in normalized device coordinates OpenGL([-1..+1], [+1..-1])), returns a world space ray.

		    This ray originates at the "near" plane of the frustum after it has been transformed by the view, then viewProj^-1
		*/
		public Ray GetWorldRay(float aspect, Float2 p)
		{
			// Unprojects the point at device depth -1 and +1, so the ray starts on the near plane
			// and points toward the far plane.
			var viewProjInv = GetInverseViewProjection(aspect);
			var from = Vector.TransformCoordinate(new Float3(p, -1), viewProjInv);
			var to = Vector.TransformCoordinate(new Float3(p, 1), viewProjInv);
			return new Ray(from, Vector.Normalize(to - from));
		}
	}
}
