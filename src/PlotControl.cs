// File: PlotControl.cs
// Purpose: Control that plots points with a set of pens on a pair of ticked axes.

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MyNamespace
{
	public class PlotControl : System.Windows.Forms.UserControl
	{
		///<summary>
		///Pixels per tick on both axes.
		///</summary>
		private const int tick = 28;
		private Pen[]        m_Pens = new Pen[ 0 ];
		private List<PointF>[] m_Points = new List<PointF>[ 0 ];
		public  bool         m_bConnectPoints;

		public Point  AbsolutePoint { get; set; }
		public int    CurrentIndex { get; set; }
		public string LabelX { get; set; }
		public string LabelY { get; set; }
		public Color  LineColor { get; set; }
		public int    NumberOfPoints { get; set; }
		public float  XOrigin { get; set; }
		public float  YOrigin { get; set; }
		public float  XTickValue { get; set; }
		public float  YTickValue { get; set; }
		public float  XValue { get; set; }
		public float  YValue { get; set; }

		public bool ConnectPointsFlag
		{
			get { return m_bConnectPoints; }
			set { m_bConnectPoints = value; }
		}

		public int NumberOfPens
		{
			get { return m_Pens.Length; }
			set
			{
				m_Pens = new Pen[ value ];
				m_Points = new List<PointF>[ value ];
			}
		}

		public void Reset( )
		{
			NumberOfPens = 0;
			NumberOfPoints = 0;
		}

		///<summary>
		///Sets pen i and makes it the one that the following points are added to.
		///</summary>
		public void AddPen( int i, Color color, float width )
		{
			m_Pens[ i ] = new Pen( color, width );
			m_Points[ i ] = new List<PointF>( );
			CurrentIndex = i;
		}

		public void AddPoint( float x, float y )
		{
			m_Points[ CurrentIndex ].Add( new PointF( x, y ) );
			NumberOfPoints++;
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			Graphics g = e.Graphics;
			// The plot's origin, the pixel of (XOrigin, YOrigin), lies 65 pixels from the left edge
			// and 41 from the bottom: at (65, 559) in the designer's 992 x 600.
			int x0 = 65;
			int y0 = ClientSize.Height - 41;

			using( Pen axis = new Pen( LineColor ) )
			{
				g.DrawLine( axis, x0, y0, ClientSize.Width, y0 );
				g.DrawLine( axis, x0, y0, x0, 0 );
				for( int t = x0; t < ClientSize.Width; t += tick )
					g.DrawLine( axis, t, y0, t, y0 + 4 );
				for( int t = y0; t > 0; t -= tick )
					g.DrawLine( axis, x0 - 4, t, x0, t );
			}
			using( Brush text = new SolidBrush( ForeColor ) )
			{
				g.DrawString( LabelX, Font, text, x0, y0 + 8 );
				// LabelY reads upwards beside the Y axis.
				g.TranslateTransform( x0 - 24, y0 );
				g.RotateTransform( -90.0f );
				g.DrawString( LabelY, Font, text, 0, 0 );
				g.ResetTransform( );
			}

			for( int i = 0; i < m_Pens.Length; i++ )
			{
				PointF[] p = new PointF[ m_Points[ i ].Count ];
				for( int j = 0; j < p.Length; j++ )
				{
					PointF v = m_Points[ i ][ j ];
					p[ j ] = new PointF( x0 + ( v.X - XOrigin )/XTickValue*tick, y0 - ( v.Y - YOrigin )/YTickValue*tick );
				}
				if( m_bConnectPoints && p.Length > 1 )
					g.DrawLines( m_Pens[ i ], p );
				else
				{
					float w = m_Pens[ i ].Width;
					using( Brush dot = new SolidBrush( m_Pens[ i ].Color ) )
						foreach( PointF q in p )
							g.FillRectangle( dot, q.X - w/2, q.Y - w/2, w, w );
				}
			}
		}
	}
}
