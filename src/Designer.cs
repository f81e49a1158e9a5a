using System;

namespace Selvarix.Designer
{
	/** The name a property is shown under in the designer. */
	public sealed class DesignerNameAttribute : Attribute { public DesignerNameAttribute(string name) {} }
	/** Edits the property as a colour. */
	public sealed class ColorAttribute : Attribute {}
	/** Shows the property in a group, at the given place. */
	public sealed class GroupAttribute : Attribute { public GroupAttribute(string name, int order) {} }
	/** The range a number is edited in, optionally in steps. */
	public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max, float step = 0) {} }
	/** The step a number is edited by. */
	public sealed class IntervalAttribute : Attribute { public IntervalAttribute(float step) {} }
	/** Hides the member or type from the designer. */
	public sealed class HideAttribute : Attribute {}
	/** The primary list of a node's contents. */
	public sealed class PrimaryAttribute : Attribute {}
	/** The list of a node's components. */
	public sealed class ComponentsAttribute : Attribute {}
	/** A component that the designer adds to a new instance of the type. */
	public sealed class DefaultComponentAttribute : Attribute { public DefaultComponentAttribute(string typeName) {} }
	/** The type a component belongs on. */
	public sealed class ComponentOfAttribute : Attribute { public ComponentOfAttribute(string typeName) {} }
	/** A component that must be present beside this one. */
	public sealed class RequiredComponentAttribute : Attribute { public RequiredComponentAttribute(string typeName) {} }
}
