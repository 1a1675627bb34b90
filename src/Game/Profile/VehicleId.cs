/// <summary>
/// The vehicles a level can be passed with, in ascending order of weight: a level passed with a heavier
/// vehicle counts as passed with every lighter one. <c>none</c> (0) means "not passed".
/// </summary>
public enum VehicleId
{
	none = 0,
	Car,
	Truck,
	Juggernaut,

	/// <summary>Second name of <see cref="Car"/>.</summary>
	Camel = Car,
}
