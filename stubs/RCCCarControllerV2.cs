// Stand-in for the car-controller asset that drives the car: only the switch that the level scripts set.
public class RCCCarControllerV2
{
	// True while the car's steering is not to be driven: paused or ended.
	public static bool SteeringDraw;
}
