using Uno;
using Uno.UX;
using Uno.Graphics;
using Selvarix;
using Selvarix.Scripting;
using Selvarix.Designer;
using Selvarix.Drawing;

namespace Selvarix.Entities
{
	/** @lang uno
	    Abstract representation of material appearance.
	    
	    @advanced Rendering
	    
	    `Material` represents the surface properties of 3D objects,
	    and is combined with a `Mesh` object to control how it is drawn,
	    the `Drawable` resource contained within.
	    
	    @scene_graph
	    
	    Subclasses override the `Draw` method which is where most of the work is actually done.
	    You can use your material in an `Entity` via the `MeshRenderer` component.
	*/
	public abstract class Material
	{
		/// <summary>
		/// True unless a subclass opts out.
		/// </summary>
		public virtual bool IsBatchable { get { return true; } }

		/**  Creates a new material */
		protected Material()
		{
		}
		
		/** 
		    Draws a mesh with this material. Implementations are free to choose their own amount of drawing, and must return whether they actually did draw anything.
		    
		    @param The mesh to be drawn including custom draw state
		    @param The world transform used for this drawable
			@return True if anything was actually drawn, False otherwise
		*/
		public virtual bool Draw(Mesh m, Float4x4 transform)
		{
			// The base material draws nothing, so an unmodified subclass reports no output.
			return false;
		}
	}
}
