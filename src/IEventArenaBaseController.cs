/// <summary>
/// A part of an arena mission (timer, mortar, power-ups...) that EventArenaMissionController starts
/// when the mission starts and stops when it ends.
/// </summary>
public interface IEventArenaBaseController
{
	void Initialize();

	void End();
}
