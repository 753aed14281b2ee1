// Stand-in for the UI framework's small types, which can't be had here.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Win
{
	/// <summary>
	/// A boolean that can defer to a default.
	/// </summary>
	public enum DefaultableBoolean { Default, True, False }

	/// <summary>
	/// How an embeddable element is drawn.
	/// </summary>
	public enum EmbeddableElementDisplayStyle { Standard, Flat }

	/// <summary>
	/// The drop-down style of a control.
	/// </summary>
	public enum DropDownStyle { DropDown }

	/// <summary>
	/// The properties of an appearance.
	/// </summary>
	[Flags]
	public enum AppearancePropFlags { BackColor = 1, ForeColor = 2 }

	/// <summary>
	/// A colour added by the user.
	/// </summary>
	public class CustomColor
	{
	}

	/// <summary>
	/// Resolved appearance values.
	/// </summary>
	public struct AppearanceData
	{
		public Color BackColor;
		public Color ForeColor;
	}

	/// <summary>
	/// The button and point of a mouse-down.
	/// </summary>
	public struct MouseMessageInfo
	{
		public MouseButtons Button;
		public Point Point;
	}

	/// <summary>
	/// Marks the control that a <see cref="ControlUIElementBase"/> belongs to.
	/// </summary>
	public interface IUltraControl
	{
	}

	/// <summary>
	/// A control that hands its editor to other controls.
	/// </summary>
	public interface IProvidesEmbeddableEditor
	{
		EmbeddableEditorBase Editor { get; }
	}

	/// <summary>
	/// Base designer of the controls.
	/// </summary>
	public class UltraControlDesigner : ControlDesigner
	{
	}
}
