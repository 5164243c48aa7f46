// Stand-in for the engine's ISerializationCallbackReceiver: called around a script's (de)serialization.
namespace UnityEngine
{
	public interface ISerializationCallbackReceiver
	{
		void OnBeforeSerialize();
		void OnAfterDeserialize();
	}
}
