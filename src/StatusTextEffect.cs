/// <summary>
/// The motion modes the text reveal runs in.
/// </summary>
public enum eMotionMode {
	Pc,
	PopUpPc
}

/// <summary>
/// Shared switches of the text reveal; with the defaults the reveal runs.
/// </summary>
public class StatusTextEffect {
	public static bool DoNotTextEffect;
	public static eMotionMode eMotionMode;
}
