// File: PlotFormTests.cs
// Purpose: Drives the program as Main starts it, through its own buttons, boxes and keys.

using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MyNamespace;
using Xunit;

/// <summary>
/// Each test runs the program's Main on its own STA thread, reads PlotForm's private fields by
/// reflection and touches controls only through Invoke; Dispose closes any window a test leaves
/// open.
/// </summary>
public class PlotFormTests : IDisposable
{
	/// <summary>
	/// One set of flags finds both the static objPlotForm field and the private instance controls.
	/// </summary>
	const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
	Thread program;
	PlotForm form;

	// Runs Main on a thread of its own and waits until its window is shown.
	void Start( )
	{
		// Clearing the static first keeps the wait below from returning an earlier run's form, as
		// when a test starts twice.
		typeof( PlotForm ).GetField( "objPlotForm", Any ).SetValue( null, null );
		program = new Thread( ( ) => typeof( PlotForm ).GetMethod( "Main", Any ).Invoke( null, null ) );
		// WinForms needs a single-threaded apartment; background status stops a hung program from
		// keeping the test process alive.
		program.SetApartmentState( ApartmentState.STA );
		program.IsBackground = true;
		program.Start( );
		// Polls at most 200 times, 50 ms apart, until Main has stored a form that has a handle and
		// is shown.
		for( int i = 0; i < 200 && ( form == null || !form.IsHandleCreated || !form.Visible ); i++ )
		{
			Thread.Sleep( 50 );
			form = ( PlotForm )typeof( PlotForm ).GetField( "objPlotForm", Any ).GetValue( null );
		}
		Assert.True( form.Visible );
	}

	T Get<T>( string name ) { return ( T )typeof( PlotForm ).GetField( name, Any ).GetValue( form ); }

	/// <summary>
	/// Invoke blocks until the action has run on the form's thread, the one that created its
	/// controls.
	/// </summary>
	void Do( Action a ) { form.Invoke( a ); }

	void Click( string button ) { Do( ( ) => Get<Button>( button ).PerformClick( ) ); }

	void Type( string box, string text ) { Do( ( ) => Get<TextBox>( box ).Text = text ); }

	void Key( string control, Keys key )
	{
		// OnKeyDown is protected, so reflection calls it; the virtual call runs the control's own
		// override and raises KeyDown.
		Do( ( ) => typeof( Control ).GetMethod( "OnKeyDown", Any ).Invoke( Get<Control>( control ), new object[] { new KeyEventArgs( key ) } ) );
	}

	T On<T>( Func<T> f ) { return ( T )form.Invoke( f ); }

	bool Ended( ) { return program.Join( 5000 ); }

	// What the plot control paints; its origin is at (65, height - 41), 28 pixels a tick.
	Bitmap Plot( )
	{
		return On( ( ) =>
		{
			Control c = Get<Control>( "PlotControlXY" );
			Bitmap b = new Bitmap( c.Width, c.Height );
			c.DrawToBitmap( b, new Rectangle( 0, 0, c.Width, c.Height ) );
			return b;
		} );
	}

	/// <summary>
	/// Looks in the 7 x 7 square around (x, y), so a pixel or two of rounding in the plot does not
	/// fail a check.
	/// </summary>
	static bool Near( Bitmap b, int x, int y, Color c )
	{
		for( int i = x - 3; i <= x + 3; i++ )
			for( int j = y - 3; j <= y + 3; j++ )
				if( b.GetPixel( i, j ).ToArgb( ) == c.ToArgb( ) )
					return true;
		return false;
	}

	static int Count( Bitmap b, Color c )
	{
		int n = 0;
		for( int i = 0; i < b.Width; i++ )
			for( int j = 0; j < b.Height; j++ )
				if( b.GetPixel( i, j ).ToArgb( ) == c.ToArgb( ) )
					n++;
		return n;
	}

	[Fact]
	public void StartShowsTheSineCosinePlotFrom0To660( )
	{
		Start( );
		Assert.Equal( Global.title + " - Run", On( ( ) => form.Text ) );
		Assert.Equal( "Start X = 0", On( ( ) => Get<Label>( "labelStartX" ).Text ) );
		Assert.Equal( "Stop X = 660", On( ( ) => Get<Label>( "labelStopX" ).Text ) );
		Bitmap b = Plot( );
		int y0 = b.Height - 41;
		// At 30 degrees, 42 pixels right: sine 0.5 in red, cosine 0.866 in green; the zero line at 135.
		Assert.True( Near( b, 107, y0 - 420, Color.Red ) );
		// Cosine 0.866 lies 8.66 ticks above the zero line at 10 ticks, 18.66 × 28 ≈ 522 pixels
		// up.
		Assert.True( Near( b, 107, y0 - 522, Color.Green ) );
		// 254 - 65 = 189 pixels is 6.75 ticks, which at 20 degrees a tick is 135 degrees.
		Assert.True( Near( b, 254, y0 - 280, Color.Blue ) );
	}

	[Fact]
	public void EnteredStartAndStopSetTheRangeOfTheNextSineCosinePlot( )
	{
		Start( );
		Type( "textBoxStartX", "-90" );
		Click( "buttonStartX" );
		Assert.Equal( "Start X = -90", On( ( ) => Get<Label>( "labelStartX" ).Text ) );
		Type( "textBoxStopX", "abc" );
		Assert.False( On( ( ) => Get<Button>( "buttonStopX" ).Enabled ) );
		Type( "textBoxStopX", "300" );
		Key( "textBoxStopX", Keys.Enter );
		Assert.Equal( "Stop X = 300", On( ( ) => Get<Label>( "labelStopX" ).Text ) );
		// A trailing space commits; an empty box keeps the value and writes it back.
		Type( "textBoxStartX", "-45 " );
		Assert.Equal( "Start X = -45", On( ( ) => Get<Label>( "labelStartX" ).Text ) );
		Type( "textBoxStartX", "" );
		Click( "buttonStartX" );
		Assert.Equal( "-45", On( ( ) => Get<TextBox>( "textBoxStartX" ).Text ) );

		Click( "buttonSinCos" );
		Bitmap b = Plot( );
		int y0 = b.Height - 41;
		// From -45 at 11 degrees a tick, 30 degrees lies 75 * 28 / 11 pixels right; no longer at 42.
		Assert.True( Near( b, 65 + 75*28/11, y0 - 420, Color.Red ) );
		Assert.False( Near( b, 107, y0 - 420, Color.Red ) );

		// A large start, or a tiny span, still plots and returns.
		foreach( string[] r in new string[][] { new string[] { "100000000", "100000010" }, new string[] { "0", "1e-45" } } )
		{
			Type( "textBoxStopX", r[ 1 ] );
			Click( "buttonStopX" );
			Type( "textBoxStartX", r[ 0 ] );
			Click( "buttonStartX" );
			// A five-second wait on BeginInvoke makes a plot that never returns fail this assert,
			// labelled with the stop value, instead of hanging.
			Assert.True( form.BeginInvoke( ( Action )Get<Button>( "buttonSinCos" ).PerformClick ).AsyncWaitHandle.WaitOne( 5000 ), r[ 1 ] );
		}
	}

	[Fact]
	public void ExitButtonAndEscapeEndTheProgram( )
	{
		Start( );
		Click( "buttonExit" );
		Assert.True( Ended( ) );
		Start( );
		Key( "PlotControlXY", Keys.Escape );
		Assert.True( Ended( ) );
	}

	[Fact]
	public void IsFloatAcceptsOnlyNumbersWithinFloatRange( )
	{
		// 3.4e38 is just under float's largest value of about 3.40282e38, while 1e39 is beyond it
		// and must be rejected.
		foreach( string st in new string[] { "-90", "1.5e3", "3.4e38" } )
			Assert.True( PlotForm.IsFloat( st ), st );
		foreach( string st in new string[] { "abc", "-", "", "1e39", "NaN" } )
			Assert.False( PlotForm.IsFloat( st ), st );
	}

	[Fact]
	public void SineVsCosineDrawsARingOfSeparateDotsAndSineCosineBringsTheCurvesBack( )
	{
		Start( );
		Click( "buttonSinVsCos" );
		Bitmap b = Plot( );
		int y0 = b.Height - 41;
		// The data point (0, 0) is 15 ticks right and 10 up; the radius is 10 ticks.
		Assert.True( Near( b, 485 - 280, y0 - 280, Color.Green ) );
		Assert.True( Near( b, 485 + 280, y0 - 280, Color.Green ) );
		Assert.False( Near( b, 485, y0 - 280, Color.Green ) );
		// About 500 dots of 2 x 2 pixels; joined, the ring would take some 3500.
		Assert.InRange( Count( b, Color.Green ), 1500, 2500 );
		Assert.Equal( 0, Count( b, Color.Red ) );

		Click( "buttonSinCos" );
		Assert.True( Near( Plot( ), 107, y0 - 420, Color.Red ) );
	}

	[Fact]
	public void SineCosineLeavesThePlotWhenStartIsNotBelowStop( )
	{
		Start( );
		Click( "buttonSinVsCos" );
		Type( "textBoxStartX", "660" );
		Click( "buttonStartX" );
		// Start 660 equals the stop 660 shown at start-up, so the ring must remain and no sine is
		// drawn.
		Click( "buttonSinCos" );
		Bitmap b = Plot( );
		Assert.True( Near( b, 485 + 280, b.Height - 41 - 280, Color.Green ) );
		Assert.Equal( 0, Count( b, Color.Red ) );
	}

	[Fact]
	public void AboutOpensTheDialogWithTheTitleAndClosingItReturns( )
	{
		Start( );
		// BeginInvoke, not Invoke, since the click does not return while the dialog is open.
		form.BeginInvoke( ( Action )( ( ) => Get<Button>( "buttonAbout" ).PerformClick( ) ) );
		Form about = null;
		for( int i = 0; i < 100 && about == null; i++ )
		{
			Thread.Sleep( 50 );
			foreach( Form f in Application.OpenForms )
				if( f is AboutForm && f.Visible )
					about = f;
		}
		Assert.NotNull( about );
		Assert.Contains( about.Controls.OfType<Control>( ), c => c.Text == Global.title );
		// The dialog's only button is OK; clicking it on the dialog's thread closes it through its
		// DialogResult.
		about.Invoke( ( Action )about.Controls.OfType<Button>( ).Single( ).PerformClick );
		// Mono ends the dialog's loop a little after the click.
		for( int i = 0; i < 100 && about.Visible; i++ )
			Thread.Sleep( 50 );

		Click( "buttonSinVsCos" );
		Assert.False( about.Visible );
		Bitmap b = Plot( );
		Assert.True( Near( b, 485 + 280, b.Height - 41 - 280, Color.Green ) );
	}

	public void Dispose( )
	{
		if( program != null && program.IsAlive )
		{
			// Close must run on the form's thread; Ended then waits up to five seconds for Main to
			// return.
			form.BeginInvoke( ( Action )form.Close );
			Ended( );
		}
	}
}
