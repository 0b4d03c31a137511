/*
 * Shows one header picture out of seven, chosen at load time. The constructor maps each key
 * constant to its PictureBox in HeaderImageTable, and this must happen after InitializeComponent
 * creates the boxes. On Load, every mapped box is hidden. GetHeaderKey then picks a key from the
 * EDM_TOP_BANNER argument, and that box is stretched across the top and shown. Finally the control
 * and its divider are widened to match the parent.
 */
#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Win32;

#endregion
namespace TalnoVel.Controls
{
	/// <summary>
	/// Header banner that shows the image selected by the EDM_TOP_BANNER argument.
	/// </summary>
	public class BannerImage : System.Windows.Forms.UserControl
	{
		
		#region Local Variables

		#region  Constants

		private const string kImage_ais = "ais";
		private const string kImage_aip = "aip";
		private const string kImage_aipr = "aipr";
		private const string kImage_aips = "aips";
		private const string kImage_vlt = "vault";
		private const string kImage_ps = "ps";
		private const string kImage_def = "default";

		#endregion

		#region User Controls

		private System.Windows.Forms.PictureBox ImageHeaderAIS;
		private System.Windows.Forms.PictureBox ImageHeaderAIP;
		private System.Windows.Forms.PictureBox ImageHeaderAIPr;
		private System.Windows.Forms.PictureBox ImageHeaderAIPs;
		private System.Windows.Forms.PictureBox ImageHeaderVault;
		private System.Windows.Forms.PictureBox ImageHeaderPS;
		private System.Windows.Forms.PictureBox ImageHeaderDefault;
        private System.Windows.Forms.GroupBox HeaderDivider;
        
		#endregion

		/// <summary>
		/// Filled only by the constructor, so GetHeaderKey's ContainsKey test and the hide loop in
		/// Load cover exactly the seven boxes added there.
		/// </summary>
		private System.Collections.Hashtable HeaderImageTable = new Hashtable();

		private System.ComponentModel.Container components = null;
		#endregion

		#region Constructor
		public BannerImage()
		{
			InitializeComponent();

			// Hashtable.Add throws on a duplicate key, so each key constant must stay distinct.
			HeaderImageTable.Add( kImage_ais  , this.ImageHeaderAIS );
			HeaderImageTable.Add( kImage_aip  , this.ImageHeaderAIP );
			HeaderImageTable.Add( kImage_aipr , this.ImageHeaderAIPr );
			HeaderImageTable.Add( kImage_aips , this.ImageHeaderAIPs );
			HeaderImageTable.Add( kImage_vlt  , this.ImageHeaderVault );
			HeaderImageTable.Add( kImage_ps   , this.ImageHeaderPS );
			HeaderImageTable.Add( kImage_def  , this.ImageHeaderDefault );
		}
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null ) components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( BannerImage ) );
			this.ImageHeaderVault = new System.Windows.Forms.PictureBox();
			this.ImageHeaderAIP = new System.Windows.Forms.PictureBox();
			this.HeaderDivider = new System.Windows.Forms.GroupBox();
			this.ImageHeaderPS = new System.Windows.Forms.PictureBox();
			this.ImageHeaderDefault = new System.Windows.Forms.PictureBox();
			this.ImageHeaderAIS = new System.Windows.Forms.PictureBox();
			this.ImageHeaderAIPr = new System.Windows.Forms.PictureBox();
			this.ImageHeaderAIPs = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// ImageHeaderVault
			// 
			this.ImageHeaderVault.AccessibleDescription = resources.GetString( "ImageHeaderVault.AccessibleDescription" );
			this.ImageHeaderVault.AccessibleName = resources.GetString( "ImageHeaderVault.AccessibleName" );
			this.ImageHeaderVault.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "ImageHeaderVault.Anchor" ) ) );
			this.ImageHeaderVault.BackColor = System.Drawing.SystemColors.Control;
			this.ImageHeaderVault.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "ImageHeaderVault.BackgroundImage" ) ) );
			this.ImageHeaderVault.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "ImageHeaderVault.Dock" ) ) );
			this.ImageHeaderVault.Enabled = ( (bool)( resources.GetObject( "ImageHeaderVault.Enabled" ) ) );
			this.ImageHeaderVault.Font = ( (System.Drawing.Font)( resources.GetObject( "ImageHeaderVault.Font" ) ) );
			this.ImageHeaderVault.Image = ( (System.Drawing.Image)( resources.GetObject( "ImageHeaderVault.Image" ) ) );
			this.ImageHeaderVault.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "ImageHeaderVault.ImeMode" ) ) );
			this.ImageHeaderVault.Location = ( (System.Drawing.Point)( resources.GetObject( "ImageHeaderVault.Location" ) ) );
			this.ImageHeaderVault.Name = "ImageHeaderVault";
			this.ImageHeaderVault.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "ImageHeaderVault.RightToLeft" ) ) );
			this.ImageHeaderVault.Size = ( (System.Drawing.Size)( resources.GetObject( "ImageHeaderVault.Size" ) ) );
			this.ImageHeaderVault.SizeMode = ( (System.Windows.Forms.PictureBoxSizeMode)( resources.GetObject( "ImageHeaderVault.SizeMode" ) ) );
			this.ImageHeaderVault.TabIndex = ( (int)( resources.GetObject( "ImageHeaderVault.TabIndex" ) ) );
			this.ImageHeaderVault.TabStop = false;
			this.ImageHeaderVault.Text = resources.GetString( "ImageHeaderVault.Text" );
			this.ImageHeaderVault.Visible = ( (bool)( resources.GetObject( "ImageHeaderVault.Visible" ) ) );
			// 
			// ImageHeaderAIP
			// 
			this.ImageHeaderAIP.AccessibleDescription = resources.GetString( "ImageHeaderAIP.AccessibleDescription" );
			this.ImageHeaderAIP.AccessibleName = resources.GetString( "ImageHeaderAIP.AccessibleName" );
			this.ImageHeaderAIP.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "ImageHeaderAIP.Anchor" ) ) );
			this.ImageHeaderAIP.BackColor = System.Drawing.SystemColors.Control;
			this.ImageHeaderAIP.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "ImageHeaderAIP.BackgroundImage" ) ) );
			this.ImageHeaderAIP.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "ImageHeaderAIP.Dock" ) ) );
			this.ImageHeaderAIP.Enabled = ( (bool)( resources.GetObject( "ImageHeaderAIP.Enabled" ) ) );
			this.ImageHeaderAIP.Font = ( (System.Drawing.Font)( resources.GetObject( "ImageHeaderAIP.Font" ) ) );
			this.ImageHeaderAIP.Image = ( (System.Drawing.Image)( resources.GetObject( "ImageHeaderAIP.Image" ) ) );
			this.ImageHeaderAIP.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "ImageHeaderAIP.ImeMode" ) ) );
			this.ImageHeaderAIP.Location = ( (System.Drawing.Point)( resources.GetObject( "ImageHeaderAIP.Location" ) ) );
			this.ImageHeaderAIP.Name = "ImageHeaderAIP";
			this.ImageHeaderAIP.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "ImageHeaderAIP.RightToLeft" ) ) );
			this.ImageHeaderAIP.Size = ( (System.Drawing.Size)( resources.GetObject( "ImageHeaderAIP.Size" ) ) );
			this.ImageHeaderAIP.SizeMode = ( (System.Windows.Forms.PictureBoxSizeMode)( resources.GetObject( "ImageHeaderAIP.SizeMode" ) ) );
			this.ImageHeaderAIP.TabIndex = ( (int)( resources.GetObject( "ImageHeaderAIP.TabIndex" ) ) );
			this.ImageHeaderAIP.TabStop = false;
			this.ImageHeaderAIP.Text = resources.GetString( "ImageHeaderAIP.Text" );
			this.ImageHeaderAIP.Visible = ( (bool)( resources.GetObject( "ImageHeaderAIP.Visible" ) ) );
			// 
			// HeaderDivider
			// 
			this.HeaderDivider.AccessibleDescription = resources.GetString( "HeaderDivider.AccessibleDescription" );
			this.HeaderDivider.AccessibleName = resources.GetString( "HeaderDivider.AccessibleName" );
			this.HeaderDivider.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "HeaderDivider.Anchor" ) ) );
			this.HeaderDivider.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "HeaderDivider.BackgroundImage" ) ) );
			this.HeaderDivider.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "HeaderDivider.Dock" ) ) );
			this.HeaderDivider.Enabled = ( (bool)( resources.GetObject( "HeaderDivider.Enabled" ) ) );
			this.HeaderDivider.Font = ( (System.Drawing.Font)( resources.GetObject( "HeaderDivider.Font" ) ) );
			this.HeaderDivider.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "HeaderDivider.ImeMode" ) ) );
			this.HeaderDivider.Location = ( (System.Drawing.Point)( resources.GetObject( "HeaderDivider.Location" ) ) );
			this.HeaderDivider.Name = "HeaderDivider";
			this.HeaderDivider.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "HeaderDivider.RightToLeft" ) ) );
			this.HeaderDivider.Size = ( (System.Drawing.Size)( resources.GetObject( "HeaderDivider.Size" ) ) );
			this.HeaderDivider.TabIndex = ( (int)( resources.GetObject( "HeaderDivider.TabIndex" ) ) );
			this.HeaderDivider.TabStop = false;
			this.HeaderDivider.Text = resources.GetString( "HeaderDivider.Text" );
			this.HeaderDivider.Visible = ( (bool)( resources.GetObject( "HeaderDivider.Visible" ) ) );
			// 
			// ImageHeaderPS
			// 
			this.ImageHeaderPS.AccessibleDescription = resources.GetString( "ImageHeaderPS.AccessibleDescription" );
			this.ImageHeaderPS.AccessibleName = resources.GetString( "ImageHeaderPS.AccessibleName" );
			this.ImageHeaderPS.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "ImageHeaderPS.Anchor" ) ) );
			this.ImageHeaderPS.BackColor = System.Drawing.SystemColors.Control;
			this.ImageHeaderPS.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "ImageHeaderPS.BackgroundImage" ) ) );
			this.ImageHeaderPS.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "ImageHeaderPS.Dock" ) ) );
			this.ImageHeaderPS.Enabled = ( (bool)( resources.GetObject( "ImageHeaderPS.Enabled" ) ) );
			this.ImageHeaderPS.Font = ( (System.Drawing.Font)( resources.GetObject( "ImageHeaderPS.Font" ) ) );
			this.ImageHeaderPS.Image = ( (System.Drawing.Image)( resources.GetObject( "ImageHeaderPS.Image" ) ) );
			this.ImageHeaderPS.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "ImageHeaderPS.ImeMode" ) ) );
			this.ImageHeaderPS.Location = ( (System.Drawing.Point)( resources.GetObject( "ImageHeaderPS.Location" ) ) );
			this.ImageHeaderPS.Name = "ImageHeaderPS";
			this.ImageHeaderPS.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "ImageHeaderPS.RightToLeft" ) ) );
			this.ImageHeaderPS.Size = ( (System.Drawing.Size)( resources.GetObject( "ImageHeaderPS.Size" ) ) );
			this.ImageHeaderPS.SizeMode = ( (System.Windows.Forms.PictureBoxSizeMode)( resources.GetObject( "ImageHeaderPS.SizeMode" ) ) );
			this.ImageHeaderPS.TabIndex = ( (int)( resources.GetObject( "ImageHeaderPS.TabIndex" ) ) );
			this.ImageHeaderPS.TabStop = false;
			this.ImageHeaderPS.Text = resources.GetString( "ImageHeaderPS.Text" );
			this.ImageHeaderPS.Visible = ( (bool)( resources.GetObject( "ImageHeaderPS.Visible" ) ) );
			// 
			// ImageHeaderDefault
			// 
			this.ImageHeaderDefault.AccessibleDescription = resources.GetString( "ImageHeaderDefault.AccessibleDescription" );
			this.ImageHeaderDefault.AccessibleName = resources.GetString( "ImageHeaderDefault.AccessibleName" );
			this.ImageHeaderDefault.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "ImageHeaderDefault.Anchor" ) ) );
			this.ImageHeaderDefault.BackColor = System.Drawing.SystemColors.Control;
			this.ImageHeaderDefault.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "ImageHeaderDefault.BackgroundImage" ) ) );
			this.ImageHeaderDefault.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "ImageHeaderDefault.Dock" ) ) );
			this.ImageHeaderDefault.Enabled = ( (bool)( resources.GetObject( "ImageHeaderDefault.Enabled" ) ) );
			this.ImageHeaderDefault.Font = ( (System.Drawing.Font)( resources.GetObject( "ImageHeaderDefault.Font" ) ) );
			this.ImageHeaderDefault.Image = ( (System.Drawing.Image)( resources.GetObject( "ImageHeaderDefault.Image" ) ) );
			this.ImageHeaderDefault.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "ImageHeaderDefault.ImeMode" ) ) );
			this.ImageHeaderDefault.Location = ( (System.Drawing.Point)( resources.GetObject( "ImageHeaderDefault.Location" ) ) );
			this.ImageHeaderDefault.Name = "ImageHeaderDefault";
			this.ImageHeaderDefault.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "ImageHeaderDefault.RightToLeft" ) ) );
			this.ImageHeaderDefault.Size = ( (System.Drawing.Size)( resources.GetObject( "ImageHeaderDefault.Size" ) ) );
			this.ImageHeaderDefault.SizeMode = ( (System.Windows.Forms.PictureBoxSizeMode)( resources.GetObject( "ImageHeaderDefault.SizeMode" ) ) );
			this.ImageHeaderDefault.TabIndex = ( (int)( resources.GetObject( "ImageHeaderDefault.TabIndex" ) ) );
			this.ImageHeaderDefault.TabStop = false;
			this.ImageHeaderDefault.Text = resources.GetString( "ImageHeaderDefault.Text" );
			this.ImageHeaderDefault.Visible = ( (bool)( resources.GetObject( "ImageHeaderDefault.Visible" ) ) );
			// 
			// ImageHeaderAIS
			// 
			this.ImageHeaderAIS.AccessibleDescription = resources.GetString( "ImageHeaderAIS.AccessibleDescription" );
			this.ImageHeaderAIS.AccessibleName = resources.GetString( "ImageHeaderAIS.AccessibleName" );
			this.ImageHeaderAIS.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "ImageHeaderAIS.Anchor" ) ) );
			this.ImageHeaderAIS.BackColor = System.Drawing.SystemColors.Control;
			this.ImageHeaderAIS.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "ImageHeaderAIS.BackgroundImage" ) ) );
			this.ImageHeaderAIS.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "ImageHeaderAIS.Dock" ) ) );
			this.ImageHeaderAIS.Enabled = ( (bool)( resources.GetObject( "ImageHeaderAIS.Enabled" ) ) );
			this.ImageHeaderAIS.Font = ( (System.Drawing.Font)( resources.GetObject( "ImageHeaderAIS.Font" ) ) );
			this.ImageHeaderAIS.Image = ( (System.Drawing.Image)( resources.GetObject( "ImageHeaderAIS.Image" ) ) );
			this.ImageHeaderAIS.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "ImageHeaderAIS.ImeMode" ) ) );
			this.ImageHeaderAIS.Location = ( (System.Drawing.Point)( resources.GetObject( "ImageHeaderAIS.Location" ) ) );
			this.ImageHeaderAIS.Name = "ImageHeaderAIS";
			this.ImageHeaderAIS.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "ImageHeaderAIS.RightToLeft" ) ) );
			this.ImageHeaderAIS.Size = ( (System.Drawing.Size)( resources.GetObject( "ImageHeaderAIS.Size" ) ) );
			this.ImageHeaderAIS.SizeMode = ( (System.Windows.Forms.PictureBoxSizeMode)( resources.GetObject( "ImageHeaderAIS.SizeMode" ) ) );
			this.ImageHeaderAIS.TabIndex = ( (int)( resources.GetObject( "ImageHeaderAIS.TabIndex" ) ) );
			this.ImageHeaderAIS.TabStop = false;
			this.ImageHeaderAIS.Text = resources.GetString( "ImageHeaderAIS.Text" );
			this.ImageHeaderAIS.Visible = ( (bool)( resources.GetObject( "ImageHeaderAIS.Visible" ) ) );
			// 
			// ImageHeaderAIPr
			// 
			this.ImageHeaderAIPr.AccessibleDescription = resources.GetString( "ImageHeaderAIPr.AccessibleDescription" );
			this.ImageHeaderAIPr.AccessibleName = resources.GetString( "ImageHeaderAIPr.AccessibleName" );
			this.ImageHeaderAIPr.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "ImageHeaderAIPr.Anchor" ) ) );
			this.ImageHeaderAIPr.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "ImageHeaderAIPr.BackgroundImage" ) ) );
			this.ImageHeaderAIPr.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "ImageHeaderAIPr.Dock" ) ) );
			this.ImageHeaderAIPr.Enabled = ( (bool)( resources.GetObject( "ImageHeaderAIPr.Enabled" ) ) );
			this.ImageHeaderAIPr.Font = ( (System.Drawing.Font)( resources.GetObject( "ImageHeaderAIPr.Font" ) ) );
			this.ImageHeaderAIPr.Image = ( (System.Drawing.Image)( resources.GetObject( "ImageHeaderAIPr.Image" ) ) );
			this.ImageHeaderAIPr.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "ImageHeaderAIPr.ImeMode" ) ) );
			this.ImageHeaderAIPr.Location = ( (System.Drawing.Point)( resources.GetObject( "ImageHeaderAIPr.Location" ) ) );
			this.ImageHeaderAIPr.Name = "ImageHeaderAIPr";
			this.ImageHeaderAIPr.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "ImageHeaderAIPr.RightToLeft" ) ) );
			this.ImageHeaderAIPr.Size = ( (System.Drawing.Size)( resources.GetObject( "ImageHeaderAIPr.Size" ) ) );
			this.ImageHeaderAIPr.SizeMode = ( (System.Windows.Forms.PictureBoxSizeMode)( resources.GetObject( "ImageHeaderAIPr.SizeMode" ) ) );
			this.ImageHeaderAIPr.TabIndex = ( (int)( resources.GetObject( "ImageHeaderAIPr.TabIndex" ) ) );
			this.ImageHeaderAIPr.TabStop = false;
			this.ImageHeaderAIPr.Text = resources.GetString( "ImageHeaderAIPr.Text" );
			this.ImageHeaderAIPr.Visible = ( (bool)( resources.GetObject( "ImageHeaderAIPr.Visible" ) ) );
			// 
			// ImageHeaderAIPs
			// 
			this.ImageHeaderAIPs.AccessibleDescription = resources.GetString( "ImageHeaderAIPs.AccessibleDescription" );
			this.ImageHeaderAIPs.AccessibleName = resources.GetString( "ImageHeaderAIPs.AccessibleName" );
			this.ImageHeaderAIPs.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "ImageHeaderAIPs.Anchor" ) ) );
			this.ImageHeaderAIPs.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "ImageHeaderAIPs.BackgroundImage" ) ) );
			this.ImageHeaderAIPs.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "ImageHeaderAIPs.Dock" ) ) );
			this.ImageHeaderAIPs.Enabled = ( (bool)( resources.GetObject( "ImageHeaderAIPs.Enabled" ) ) );
			this.ImageHeaderAIPs.Font = ( (System.Drawing.Font)( resources.GetObject( "ImageHeaderAIPs.Font" ) ) );
			this.ImageHeaderAIPs.Image = ( (System.Drawing.Image)( resources.GetObject( "ImageHeaderAIPs.Image" ) ) );
			this.ImageHeaderAIPs.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "ImageHeaderAIPs.ImeMode" ) ) );
			this.ImageHeaderAIPs.Location = ( (System.Drawing.Point)( resources.GetObject( "ImageHeaderAIPs.Location" ) ) );
			this.ImageHeaderAIPs.Name = "ImageHeaderAIPs";
			this.ImageHeaderAIPs.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "ImageHeaderAIPs.RightToLeft" ) ) );
			this.ImageHeaderAIPs.Size = ( (System.Drawing.Size)( resources.GetObject( "ImageHeaderAIPs.Size" ) ) );
			this.ImageHeaderAIPs.SizeMode = ( (System.Windows.Forms.PictureBoxSizeMode)( resources.GetObject( "ImageHeaderAIPs.SizeMode" ) ) );
			this.ImageHeaderAIPs.TabIndex = ( (int)( resources.GetObject( "ImageHeaderAIPs.TabIndex" ) ) );
			this.ImageHeaderAIPs.TabStop = false;
			this.ImageHeaderAIPs.Text = resources.GetString( "ImageHeaderAIPs.Text" );
			this.ImageHeaderAIPs.Visible = ( (bool)( resources.GetObject( "ImageHeaderAIPs.Visible" ) ) );
			// 
			// BannerImage
			// 
			this.AccessibleDescription = resources.GetString( "$this.AccessibleDescription" );
			this.AccessibleName = resources.GetString( "$this.AccessibleName" );
			this.AutoScroll = ( (bool)( resources.GetObject( "$this.AutoScroll" ) ) );
			this.AutoScrollMargin = ( (System.Drawing.Size)( resources.GetObject( "$this.AutoScrollMargin" ) ) );
			this.AutoScrollMinSize = ( (System.Drawing.Size)( resources.GetObject( "$this.AutoScrollMinSize" ) ) );
			this.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "$this.BackgroundImage" ) ) );
			this.Controls.Add( this.ImageHeaderAIPr );
			this.Controls.Add( this.ImageHeaderAIS );
			this.Controls.Add( this.ImageHeaderVault );
			this.Controls.Add( this.ImageHeaderAIP );
			this.Controls.Add( this.HeaderDivider );
			this.Controls.Add( this.ImageHeaderPS );
			this.Controls.Add( this.ImageHeaderDefault );
			this.Controls.Add( this.ImageHeaderAIPs );
			this.Enabled = ( (bool)( resources.GetObject( "$this.Enabled" ) ) );
			this.Font = ( (System.Drawing.Font)( resources.GetObject( "$this.Font" ) ) );
			this.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "$this.ImeMode" ) ) );
			this.Location = ( (System.Drawing.Point)( resources.GetObject( "$this.Location" ) ) );
			this.Name = "BannerImage";
			this.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "$this.RightToLeft" ) ) );
			this.Size = ( (System.Drawing.Size)( resources.GetObject( "$this.Size" ) ) );
			this.Load += new System.EventHandler( this.BannerImage_Load );
			this.ResumeLayout( false );
		}
		#endregion

		#region Event handling
		private void BannerImage_Load(object sender, System.EventArgs e)
		{
			PictureBox picbox;

			// Hiding all boxes first means only the chosen one shows, whatever Visible values the
			// resources gave them.
			foreach( object obj in HeaderImageTable.Values )
			{
				picbox = obj as PictureBox;
				picbox.Visible = false;
			}

			PictureBox picbox2 = HeaderImageTable[ this.GetHeaderKey() ] as PictureBox;

			// Places the box at the top-left, spanning the control's width while keeping its own
			// height.
			picbox2.SetBounds( 0,0, this.Width, picbox2.Height );
			picbox2.Visible = true;

			// For an exact Bitmap, the top-left pixel becomes the box's back color, so any area
			// the image leaves uncovered blends with its corner.
			if( picbox2.Image.GetType() == typeof(Bitmap) )
			{
				picbox2.BackColor = ( picbox2.Image as Bitmap ).GetPixel(0,0);
			}

			this.Size = new Size( this.Parent.Size.Width, this.Size.Height  );
			this.HeaderDivider.Size = new Size( this.Parent.Size.Width, HeaderDivider.Size.Height );

		}
		#endregion

		#region  Local Methods

	 	
		#region Image header routines

		private string GetHeaderKey()
		{
			// Key examples: an empty value falls back to "default", "ps" stays "ps", and "PS" or
			// "xyz" become "vault", since lookups are case-sensitive.
			string edmtop = Arguments.Instance.GetValue( String.Empty, "EDM_TOP_BANNER" );

			if ( edmtop == String.Empty ) 
			{
				edmtop = kImage_def;
			}

			if ( !HeaderImageTable.ContainsKey( edmtop ) ) 
			{
				edmtop = kImage_vlt;
			}

			return edmtop;
		}
		#endregion
		#endregion

	}
}
