using System;

namespace brimeNix
{
/// <summary>
/// Attribute to say a variable she be rendered in the end-user interface
/// </summary>
[AttributeUsage (AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
public class plyBlockFieldAttribute : Attribute
{
	/// <summary>
	/// Required to create the attribute
	/// </summary>
	/// <param name="name">The visible name for this field</param>
	public plyBlockFieldAttribute( string name )
	{
		// Only the visible name is required; all other settings are optional named arguments.
		this.Name = name;
	}
	/// <summary>
	/// The visible name of the field
	/// </summary>
	public string Name;
    
    /// <summary>
    /// Sub text shown under the name or next to the value
    /// </summary>
    public string SubName;
    
    /// <summary>
	/// Shown to the use when hover over this field in the editor
	/// </summary>
	public string Description;

    /// <summary>
    /// Shows the field name on the block or to the left of the value
    /// </summary>
    public bool ShowName;
    /// <summary>
    /// Shows the field value on the block or to the right of the name
    /// </summary>
    public bool ShowValue;
    
    /// <summary>
    /// The string name of a custom EditorStyle (defined via Style.cs) to render the value with.
    /// </summary>
    public string CustomValueStyle;
    
    /// <summary>
    /// Put the name of a custom IconDrawer.IconType
    /// </summary>
    public string ShowIcon;
    
    /// <summary>
    /// If this field should a certain other field of any kind, put the name of the field here.
    /// </summary>
    public string ShowAfterField;

    /// <summary>
    /// When the target of a Have/ Get block is not set, have a default value type rendered
    /// </summary>
    public Type DefaultObject;

    /// <summary>
    /// Name of the value to show on the Have/ Get block when the target field has not been set
    /// </summary>
    public string EmptyValueName = "-null-";

    /// <summary>
    /// Only show this block if the target of the Have/ Set block is missing the field this text indicates.
    /// </summary>
    public string ShowIfTargetFieldInvalid;
}
}
