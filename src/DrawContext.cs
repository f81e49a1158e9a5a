namespace Selvarix
{
	/** The state of one pass of drawing a tree. */
	public class DrawContext {}

	public class DrawArgs
	{
		public readonly DrawContext DrawContext;

		public DrawArgs(DrawContext dc) { DrawContext = dc; }
	}

	public delegate void DrawHandler(object sender, DrawArgs args);

	/** The state of one pass of hit testing a tree. */
	public class HitTestContext {}

	public delegate void HitTestHandler(object sender, HitTestContext htc);
}
