/*
 * Lays out a pair of controls on one row: a first control, usually a label, and a second control
 * that stretches to fill the rest of the width. The height is set to the taller of the two.
 */
namespace Com.Zensalix.Windows.Controls
{
using System;
using System.Drawing;
using System.Windows.Forms;

public class DualControl : System.Windows.Forms.UserControl
	{
	private Control m_firstControl;
	private Control m_secondControl;
	public Control FirstControl	{
		get	{return m_firstControl;}
		set	{m_firstControl = value;}
		}
	public Control SecondControl {
		get	{return m_secondControl;}
		set	{m_secondControl = value;}
		}
	public DualControl() : this(new Label(), new TextBox()) {}
	/// <param name="first"></param>
	/// <param name="second"></param>
	public DualControl(Control first, Control second) {
		m_firstControl = first;
		m_secondControl = second;
		InitializeComponent();
		}
	/// <param name="label"></param>
	public DualControl(string label) : this(label, new TextBox()) {}
	/// <param name="label"></param>
	/// <param name="ctrl"></param>
	public DualControl(string label, Control ctrl) : this(new Label(), ctrl) {
		m_firstControl.Text = label;
		((Label)m_firstControl).TextAlign = ContentAlignment.MiddleLeft;
		// The width is estimated at 11 pixels per character, so a 5-character label is 55 wide.
		m_firstControl.Width = label.Length * 11;
		// Runs after InitializeComponent so that the new label width decides where the second
		// control starts.
		RelocateControls();
		}
	protected virtual void InitializeComponent() {
		m_secondControl.Location = new Point(ClientSize.Width - m_secondControl.Width, 0);
		m_secondControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		Controls.Add(m_secondControl);
		Controls.Add(m_firstControl);
		}
	public void RelocateControls() {
		// The second control starts XInterval (3) pixels right of the first. With a 55-wide label
		// it starts at 58 and takes the width from there to the client edge.
		SecondControl.Location = new Point(FirstControl.Width + ControlsConfig.XInterval, 0);
		SecondControl.Width = ClientSize.Width - SecondControl.Location.X;
		Height = Math.Max(FirstControl.Height, SecondControl.Height);
		}
	}
}
