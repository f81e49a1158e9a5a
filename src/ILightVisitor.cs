namespace Selvarix.Entities
{
	/** Takes each light under its own type, through `Light.Accept`. A renderer implements it. */
	public interface ILightVisitor
	{
		void Visit(Light light);
		void Visit(DirectionalLight light);
		void Visit(EnvironmentLight light);
		void Visit(PointLight light);
		void Visit(SpotLight light);
	}
}
