/// <summary>
/// An entity that stands on a buildable spot (tower, headquarters, debris) and can be tapped.
/// </summary>
public interface IBuilding
{
	void OnTap();
	void OnUnTap();
	void OccupySpot(BuildableSpot spot);
}
