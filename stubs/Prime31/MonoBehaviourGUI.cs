// Stand-in for the Prime31 plug-ins' GUI base class: a MonoBehaviour and nothing more.
namespace Prime31
{
	public class MonoBehaviourGUI : UnityEngine.MonoBehaviour { }
}
