/// <summary>
/// The islands (regions) by name; the values are the region indices.
/// </summary>
public enum IslesNames
{
	LandWest = 0,
	LandCentral = 1,
	LandRidge = 2,
	LandEast = 3,
	LandTamassee = 4,
	SlopeMania_Isle1 = 5,
	SlopeMania_Isle2 = 6,
	SlopeMania_Isle3 = 7,
	Winterworld = 8,
	Easterworld = 9,
	Dlc2Trains_Isle1 = 10,
	Dlc2Trains_Isle2 = 11,
	Dlc2Trains_Isle3 = 12,
}
