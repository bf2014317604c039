namespace Com.Zensalix.Windows.Controls
{
	using System;
	
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// Summary description for SplashForm.
/// </summary>
public class SplashForm : Form
	{
	/// <summary>
	/// The one splash form that is showing; null once it has closed.
	/// </summary>
	private static SplashForm m_form = null;
	/// <summary>
	/// Constructors
	/// </summary>
	protected SplashForm() : this(null) {}
	/// <param name="img"></param>
	protected SplashForm(Image img) {
		FormBorderStyle = FormBorderStyle.None;
		StartPosition = FormStartPosition.CenterScreen;
		ShowInTaskbar = false;
		if(img != null) {
			ClientSize = new Size(img.Width, img.Height);
			this.BackgroundImage = img;
			}
		}

	/// <summary>
	/// Sizes the form to the image again at creation, replacing any size set after construction.
	/// </summary>
	protected override void OnCreateControl() {
		if(this.BackgroundImage != null)
			ClientSize = new Size(this.BackgroundImage.Width, this.BackgroundImage.Height);
		base.OnCreateControl();
		}
	/// Static methods
	/// <param name="img"></param>
	public static SplashForm ShowSplash(Image img) {
		// Repeated calls return the form already showing instead of opening a second one.
		if(m_form == null) {
			// The first idle event means the message loop is running, which is when the splash
			// closes.
			Application.Idle += new EventHandler(OnApplicationIdle);
			m_form = new SplashForm(img);
			m_form.Show();
			}
		return m_form;
		}
	/// <param name="resourceName"></param>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static SplashForm ShowSplash(string resourceName) {
		Assembly assembly = Assembly.GetCallingAssembly();
		// resourceName is a manifest resource name of the calling assembly; a missing resource gives a null stream.
		Image img = Image.FromStream( assembly.GetManifestResourceStream( resourceName ) );

		return ShowSplash(img);
		}
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private static void OnApplicationIdle(object sender, EventArgs e) {
		// The handler runs only once: it closes the form, clears the field and detaches itself, so
		// a later ShowSplash can open a new splash.
		if(m_form != null && ! m_form.IsDisposed) m_form.Close();
		m_form = null;
		Application.Idle -= new EventHandler(OnApplicationIdle);
		}
	}
}
