// Stand-in for Unity's event system namespace (UnityEngine.EventSystems): src only imports it, so it holds just the handler base interface.
namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }
}
