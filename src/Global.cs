// File: Global.cs
// Purpose: Globals of the sample application, initialized when constructed.

namespace MyNamespace
{
	public class Global
	{
		public static string title;

		public Global( )
		{
			title = "Plot Sample";
		}
	}
}
