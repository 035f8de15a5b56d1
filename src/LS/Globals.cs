namespace com.dornetro.unityLibraries.LS {
	/// <summary>
	/// The device and the application, set once at the start.
	/// </summary>
	public class Globals {
		public static string UUID = string.Empty;
		public static string androidPackage = string.Empty;
		public static string dornetroAppId = string.Empty;
	}
}
