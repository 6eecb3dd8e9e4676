// File: PlotForm.cs
// Purpose: Sample application that uses PlotControl.

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MyNamespace
{
	public class PlotForm : System.Windows.Forms.Form
	{
		private PlotControl PlotControlXY;
		private System.Windows.Forms.Label labelStartX;
		private System.Windows.Forms.Button buttonStartX;
		private System.Windows.Forms.TextBox textBoxStartX;
		private System.Windows.Forms.Label labelStopX;
		private System.Windows.Forms.Button buttonStopX;
		private System.Windows.Forms.TextBox textBoxStopX;
		private System.Windows.Forms.Button buttonExit;
		/// <summary>
		/// π is computed as 4·atan(1), and the degrees-per-radian factor below is derived from it.
		/// </summary>
		private static float    pi = 4.0f * ( float )System.Math.Atan( 1.0 );
		private static float    pi2 = 2.0f * pi;
		private static float    degreesPerRadian = 180.0f/pi;
		private static float    large = float.MaxValue; // 32-bit floats
		private 	   float    startX;
		private 	   float    stopX;
		private System.Windows.Forms.Button buttonAbout;
		private System.Windows.Forms.Button buttonSinCos;
		private System.Windows.Forms.Button buttonSinVsCos;
		public  static Screen screen;
		private static PlotForm objPlotForm;

		///<summary>
		///Required designer variable. Must stay here.
		///</summary>
		private System.ComponentModel.Container components = null;

		public PlotForm( )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The start and stop are committed here, so the first plot in Main uses 0 to 660.
			Text = Global.title + " - Run";
			textBoxStartX.Text = "0";  // set to what is expected
			buttonStartX_Click( );     // ensure that what is expected is displayed
			textBoxStopX.Text = "660";  // set to what is expected
			buttonStopX_Click( );     // ensure that what is expected is displayed
		}

		///<summary>
		///Clean up any resources being used.
		///</summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		///<summary>
		///Required method for Designer support - do not modify
		///the contents of this method with the code editor.
		///</summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( PlotForm ) );

			this.buttonSinCos = new System.Windows.Forms.Button();
			this.PlotControlXY = new MyNamespace.PlotControl();
			this.buttonSinVsCos = new System.Windows.Forms.Button();
			this.textBoxStartX = new System.Windows.Forms.TextBox();
			this.labelStartX = new System.Windows.Forms.Label();
			this.buttonStartX = new System.Windows.Forms.Button();
			this.buttonStopX = new System.Windows.Forms.Button();
			this.textBoxStopX = new System.Windows.Forms.TextBox();
			this.labelStopX = new System.Windows.Forms.Label();
			this.buttonExit = new System.Windows.Forms.Button();
			this.buttonAbout = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// buttonSinCos
			// 
			this.buttonSinCos.BackColor = System.Drawing.SystemColors.Control;  // for benefit of PockPC
			this.buttonSinCos.Location = new System.Drawing.Point(24, 632);
			this.buttonSinCos.Name = "buttonSinCos";
			this.buttonSinCos.Size = new System.Drawing.Size(96, 24);
			this.buttonSinCos.TabIndex = 1;
			this.buttonSinCos.Text = "Sine-Cosine";
			this.buttonSinCos.Click += new System.EventHandler(this.buttonSinCos_Click);
			this.buttonSinCos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonSinCos_KeyDown);
			// 
			// PlotControlXY
			// 
			this.PlotControlXY.AbsolutePoint = new System.Drawing.Point(-2147483583, -2147483089);
			this.PlotControlXY.BackColor = System.Drawing.SystemColors.Window;  // for benefit of PockPC
			this.PlotControlXY.ConnectPointsFlag = false;
			this.PlotControlXY.CurrentIndex = 0;
			this.PlotControlXY.LabelX = "";
			this.PlotControlXY.LabelY = "";
			this.PlotControlXY.LineColor = System.Drawing.Color.Blue;
			this.PlotControlXY.Location = new System.Drawing.Point(-24, 16);
			this.PlotControlXY.Name = "PlotControlXY";
			this.PlotControlXY.NumberOfPoints = 0;
			this.PlotControlXY.Size = new System.Drawing.Size(992, 600);
			this.PlotControlXY.TabIndex = 11;
			this.PlotControlXY.XOrigin = 0F;
			this.PlotControlXY.XTickValue = 1F;
			this.PlotControlXY.XValue = -2.147484E+09F;
			this.PlotControlXY.YOrigin = 0F;
			this.PlotControlXY.YTickValue = 1F;
			this.PlotControlXY.YValue = -2.147484E+09F;
			this.PlotControlXY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PlotControlXY_KeyDown);
			// 
			// buttonSinVsCos
			// 
			this.buttonSinVsCos.BackColor = System.Drawing.SystemColors.Control;  // for benefit of PockPC
			this.buttonSinVsCos.Location = new System.Drawing.Point(632, 632);
			this.buttonSinVsCos.Name = "buttonSinVsCos";
			this.buttonSinVsCos.Size = new System.Drawing.Size(96, 24);
			this.buttonSinVsCos.TabIndex = 8;
			this.buttonSinVsCos.Text = "Sine vs. Cosine";
			this.buttonSinVsCos.Click += new System.EventHandler(this.buttonSinVsCos_Click);
			this.buttonSinVsCos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonSinVsCos_KeyDown);
			// 
			// textBoxStartX
			// 
			this.textBoxStartX.Location = new System.Drawing.Point(232, 632);
			this.textBoxStartX.Name = "textBoxStartX";
			this.textBoxStartX.Size = new System.Drawing.Size(56, 20);
			this.textBoxStartX.TabIndex = 3;
			this.textBoxStartX.Text = "0";
			this.textBoxStartX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxStartX_KeyDown);
			this.textBoxStartX.TextChanged += new System.EventHandler(this.textBoxStartX_TextChanged);
			// 
			// labelStartX
			// 
			this.labelStartX.Location = new System.Drawing.Point(136, 632);
			this.labelStartX.Name = "labelStartX";
			this.labelStartX.Size = new System.Drawing.Size(96, 32);
			this.labelStartX.TabIndex = 2;
			this.labelStartX.Text = "Start X = -999.99";
			// 
			// buttonStartX
			// 
			this.buttonStartX.BackColor = System.Drawing.SystemColors.Control;  // for benefit of PockPC
			this.buttonStartX.Location = new System.Drawing.Point(288, 632);
			this.buttonStartX.Name = "buttonStartX";
			this.buttonStartX.TabIndex = 4;
			this.buttonStartX.Text = "Change It";
			this.buttonStartX.Click += new System.EventHandler(this.buttonStartX_Click);
			this.buttonStartX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonStartX_KeyDown);
			// 
			// buttonStopX
			// 
			this.buttonStopX.BackColor = System.Drawing.SystemColors.Control;  // for benefit of PockPC
			this.buttonStopX.Location = new System.Drawing.Point(528, 632);
			this.buttonStopX.Name = "buttonStopX";
			this.buttonStopX.TabIndex = 7;
			this.buttonStopX.Text = "Change It";
			this.buttonStopX.Click += new System.EventHandler(this.buttonStopX_Click);
			this.buttonStopX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonStopX_KeyDown);
			// 
			// textBoxStopX
			// 
			this.textBoxStopX.Location = new System.Drawing.Point(472, 632);
			this.textBoxStopX.Name = "textBoxStopX";
			this.textBoxStopX.Size = new System.Drawing.Size(56, 20);
			this.textBoxStopX.TabIndex = 6;
			this.textBoxStopX.Text = "0";
			this.textBoxStopX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxStopX_KeyDown);
			this.textBoxStopX.TextChanged += new System.EventHandler(this.textBoxStopX_TextChanged);
			// 
			// labelStopX
			// 
			this.labelStopX.Location = new System.Drawing.Point(376, 632);
			this.labelStopX.Name = "labelStopX";
			this.labelStopX.Size = new System.Drawing.Size(96, 32);
			this.labelStopX.TabIndex = 5;
			this.labelStopX.Text = "Stop X = -999.99";
			// 
			// buttonExit
			// 
			this.buttonExit.BackColor = System.Drawing.SystemColors.Control;  // for benefit of PockPC
			this.buttonExit.Location = new System.Drawing.Point(824, 632);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size(40, 24);
			this.buttonExit.TabIndex = 10;
			this.buttonExit.Text = "Exit";
			this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
			this.buttonExit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonExit_KeyDown);
			// 
			// buttonAbout
			// 
			this.buttonAbout.BackColor = System.Drawing.SystemColors.Control;  // for benefit of PockPC
			this.buttonAbout.Location = new System.Drawing.Point(752, 632);
			this.buttonAbout.Name = "buttonAbout";
			this.buttonAbout.Size = new System.Drawing.Size(48, 24);
			this.buttonAbout.TabIndex = 9;
			this.buttonAbout.Text = "About";
			this.buttonAbout.Click += new System.EventHandler(this.buttonAbout_Click);
			this.buttonAbout.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonAbout_KeyDown);
			// 
			// PlotForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;  // for benefit of PockPC
			this.ClientSize = new System.Drawing.Size(992, 694);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonAbout,
																		  this.buttonExit,
																		  this.labelStopX,
																		  this.textBoxStopX,
																		  this.textBoxStartX,
																		  this.buttonStopX,
																		  this.labelStartX,
																		  this.buttonStartX,
																		  this.buttonSinVsCos,
																		  this.PlotControlXY,
																		  this.buttonSinCos});
			this.Icon = ( ( System.Drawing.Icon )( resources.GetObject( "$this.Icon" ) ) );
			this.Name = "PlotForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "<App.Title> - Run";
			this.ResumeLayout( false );

		}
		#endregion

		///<summary>
		///The main entry point for the application.
		///</summary>
		[STAThread]
		static void Main( )
		{
			new Global( ); // make sure that globals are initialized
			screen = Screen.PrimaryScreen;
			objPlotForm = new PlotForm( );
			// The first plot is built before the message loop starts, so it is present at the
			// first paint.
			objPlotForm.buttonSinCos_Click( );
			
			Application.Run( objPlotForm );
		}

		private void buttonSinCos_Click( object sender, System.EventArgs e )
		{
			// This goes through the single static instance created in Main.
			objPlotForm.buttonSinCos_Click( );
		}

		private void buttonSinVsCos_Click(object sender, System.EventArgs e)
		{
			//
			// ************************************************************
			// *  Change the curve being plotted in following chunk ...   *
			// ************************************************************
			//

			PlotControlXY.Reset( );
			// A tenth per tick on both axes fits the unit circle from -1 to 1.
			PlotControlXY.XTickValue = 1.0F/10.0F;
			PlotControlXY.YTickValue = 1.0F/10.0F;
			PlotControlXY.XOrigin = -1.5f;
			PlotControlXY.YOrigin = -1.0f;
			PlotControlXY.LabelX = "Sine of Angle";
			PlotControlXY.LabelY = "Cosine of Angle";
			PlotControlXY.NumberOfPens = 1;
			PlotControlXY.AddPen( 0, Color.Green, 2.0F );
			PlotControlXY.m_bConnectPoints = false;
			// The angle goes once around the circle in steps of 2π/500, plotting sine against
			// cosine as unconnected points.
			for( float f = 0f; f < pi2; f += pi2/500f )
				PlotControlXY.AddPoint( ( float )System.Math.Sin( f ), ( float )System.Math.Cos( f ) );

			PlotControlXY.Invalidate( );
		}

		///<summary>
		///Start section for start point
		///</summary>

		private void textBoxStartX_TextChanged( object sender, System.EventArgs e )
		{
			// One cannot start with a ' ', so do not permit input that starts with one.
			textBoxStartX.Text = textBoxStartX.Text.TrimStart( new Char[] {' '} );

			// Empty text leaves the button enabled. Clicking it then keeps the previous startX and
			// writes that value back into the box.
			if ( textBoxStartX.Text == "" )
				buttonStartX.Enabled = true;
			else
			{
				string st = textBoxStartX.Text;

				// Disable the Change It button if the beginning is not a valid floating number.
				buttonStartX.Enabled = IsFloat( st );

				// Do not permit a nonsense ending.
				int last = st.Length;

				// A trailing space commits the entry. Assigning Text inside this handler raises
				// TextChanged again, but the second pass finds no trailing space.
				if ( last > 0 && st[ last - 1 ] == ' ' )
				{
					// Strip off an undesired final ' '.
					textBoxStartX.Text = textBoxStartX.Text.Trim( new Char[] {' '} );
					// Move insertion point to end of remaining text.
					textBoxStartX.SelectionStart = textBoxStartX.Text.Length;

					if ( buttonStartX.Enabled )
					{
						// Only a valid number input permitted.
						buttonStartX_Click( );
					}
				}
			}
		}

		private void textBoxStartX_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			if ( e.KeyCode == Keys.Enter && buttonStartX.Enabled )
				buttonStartX_Click( );

			TestExit( e );
		}

		private void buttonStartX_Click( object sender, System.EventArgs e )
		{
			buttonStartX_Click( );
		}

		private void buttonStartX_Click(  )
		{
			// An empty box leaves startX unchanged.
			if ( textBoxStartX.Text != "" )
				startX = ( float )System.Convert.ToDouble( textBoxStartX.Text );

			// The box is rewritten with the float's own formatting, so what the user sees matches
			// the value actually stored.
			textBoxStartX.Text = startX.ToString( );
			DisplayStartX( );
			textBoxStartX.Focus( );
			// Place the cursor at the end of the text.
			textBoxStartX.SelectionStart = textBoxStartX.Text.Length;
		}

		private void DisplayStartX( )
		{
			labelStartX.Text = "Start X = " + startX;
		}

		///<summary>
		///End section for start point
		///</summary>

		///<summary>
		///Start section for stop point
		///</summary>

		private void textBoxStopX_TextChanged( object sender, System.EventArgs e )
		{
			// One cannot start with a ' ', so do not permit input that starts with one.
			textBoxStopX.Text = textBoxStopX.Text.TrimStart( new Char[] {' '} );

			if ( textBoxStopX.Text == "" )
				buttonStopX.Enabled = true;
			else
			{
				string st = textBoxStopX.Text;

				// Disable the Change It button if the beginning is not a valid floating number.
				buttonStopX.Enabled = IsFloat( st );

				// Do not permit a nonsense ending.
				int last = st.Length;
				// A trailing space commits the entry, the same as in the start box.
				if ( last > 0 && st[ last - 1 ] == ' ' )
				{
					// Strip off an undesired final ' '.
					textBoxStopX.Text = textBoxStopX.Text.Trim( new Char[] {' '} );
					// Move insertion point to end of remaining text.
					textBoxStopX.SelectionStart = textBoxStopX.Text.Length;

					if ( buttonStopX.Enabled )
					{
						// Only a valid number input permitted.
						buttonStopX_Click( );
					}
				}
			}
		}

		private void textBoxStopX_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			if ( e.KeyCode == Keys.Enter && buttonStopX.Enabled )
				buttonStopX_Click( );

			TestExit( e );
		}

		private void buttonStopX_Click( object sender, System.EventArgs e )
		{
			buttonStopX_Click( );
		}

		private void buttonStopX_Click(  )
		{
			// An empty box leaves stopX unchanged.
			if ( textBoxStopX.Text != "" )
				stopX = ( float )System.Convert.ToDouble( textBoxStopX.Text );

			textBoxStopX.Text = stopX.ToString( );
			DisplayStopX( );
			textBoxStopX.Focus( );
			// Place the cursor at the end of the text.
			textBoxStopX.SelectionStart = textBoxStopX.Text.Length;
		}

		private void DisplayStopX( )
		{
			labelStopX.Text = "Stop X = " + stopX;
		}

		///<summary>
		///End section for stop point
		///</summary>

		///<summary>
		///Returns true if string is a valid floating point number.
		///</summary>
		public static bool IsFloat ( string st )
		{
			try
			{
				// The value is parsed as a double and then cast to float. Values beyond float
				// range become infinity and fail the range check below. NaN fails both
				// comparisons.
				double N = ( float )double.Parse( st );
				if( -large <= N && N <= large )
					return true;
				else
					return false;
			}
			catch( Exception )
			{
				return false;
			}
		}

		private void buttonExit_Click( object sender, System.EventArgs e )
		{
			Close( );
		}

		private void buttonSinCos_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			TestExit( e );
		}

		private void buttonAbout_Click( object sender, System.EventArgs e )
		{
			try
			{
				AboutForm f = new AboutForm( );
				f.ShowDialog( );
				// The dialog is disposed only when it returns Cancel.
				if( f.DialogResult == DialogResult.Cancel )
					f.Dispose( );
			}
			catch( Exception x )
			{
				// A failure in the about box is written to the console and not shown to the user.
				Console.WriteLine( x.Message );
			}
		}

		private void buttonStopX_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			TestExit( e );
		}

		private void buttonSinVsCos_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			TestExit( e );
		}

		private void buttonAbout_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			TestExit( e );
		}

		private void buttonExit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			TestExit( e );
		}

		private void buttonStartX_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			TestExit( e );
		}

		private void PlotControlXY_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			TestExit( e );
		}

		private void TestExit( System.Windows.Forms.KeyEventArgs e )
		{
			if ( e.KeyCode == Keys.Escape )
			{
				// Escape, pressed on any control wired to this method, disposes the whole form.
				Dispose( true );
			}
		}

		///<summary>
		///Plot the sine and cosine curves over the specified range.
		///</summary>
		private void buttonSinCos_Click()
		{
			// If the start is not below the stop, nothing is reset or redrawn and the previous
			// plot stays on screen.
			if( startX < stopX ) 
			{
				PlotControlXY.Reset( );
				// Number of pens
				PlotControlXY.NumberOfPens = 3;

				// Tick spacing in degrees is the span scaled by 28/925, rounded up to a whole
				// number. For 0 to 660 that gives 660*28/925 ≈ 19.98, so 20 degrees per tick.
				// It is worked out in double, where a span as small as 1E-45 still gives 1.
				PlotControlXY.XTickValue = ( float )System.Math.Ceiling( ( stopX - startX )*28.0 / 925 );
				PlotControlXY.YTickValue = 1.0f/10.0f;
				PlotControlXY.XOrigin = startX;
				PlotControlXY.YOrigin = -1.0f;
				PlotControlXY.LabelX = "Angle in Degrees (" + PlotControlXY.XTickValue + " Degrees per tick)";
				PlotControlXY.LabelY = "Amplitude";
				PlotControlXY.AddPen( 0, Color.Red, 2.0f );
				PlotControlXY.m_bConnectPoints = true;
				// The step between samples is three quarters of a tick divided by 28. With
				// 20-degree ticks d ≈ 0.536 degrees, which gives about 1232 points per curve over
				// 0 to 660. x counts in double, as a float start of 1E+08 would not grow by d.
				float d =  0.75f * PlotControlXY.XTickValue/28.0f;
				for( double x = startX; x < stopX; x += d )
					PlotControlXY.AddPoint( ( float )x, ( float )System.Math.Sin( x/degreesPerRadian ) );
				// The loop stops short of stopX, so the end point is added explicitly to make the
				// curve reach the right edge.
				PlotControlXY.AddPoint( stopX, ( float )System.Math.Sin( stopX/degreesPerRadian ) );

				PlotControlXY.AddPen( 1, Color.Green, 2.0f );
				for( double x = startX; x < stopX; x += d )
					PlotControlXY.AddPoint( ( float )x, ( float )System.Math.Cos( x/degreesPerRadian ) );
				PlotControlXY.AddPoint( stopX, ( float )System.Math.Cos( stopX/degreesPerRadian ) );

				// The thin blue pen draws the zero line across the same range.
				PlotControlXY.AddPen( 2, Color.Blue, 1.0f );
				PlotControlXY.AddPoint( startX, 0.0f );
				PlotControlXY.AddPoint( stopX, 0.0f );

				PlotControlXY.Invalidate(  );
			}
		}
	}
}
