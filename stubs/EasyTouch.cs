// Plain stand-in for EasyTouch: the types the scripts' using lines name, empty.
namespace HedgehogTeam.EasyTouch
{
	public class EasyTouch
	{
		public enum TouchState { }
		public enum GestureType { }
		public enum SwipeDirection { }
	}

	public class TwoDTouchPad { }
	public class BoundsTouchPad { }
	public class EasyJoystick { }
	public class SimpleButton { }
	public class ConeTouchPad { }
}
