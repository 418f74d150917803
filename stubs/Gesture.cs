// Stand-in for the touch-gesture asset: the swipe event the menu subscribes to. The host raises
// it with Swipe.
public class SwipeInfo
{
	public float angle;
}

public static class Gesture
{
	public delegate void SwipeHandler(SwipeInfo sw);
	public static event SwipeHandler onSwipeE;

	public static void Swipe(float angle) { onSwipeE?.Invoke(new SwipeInfo { angle = angle }); }
}
