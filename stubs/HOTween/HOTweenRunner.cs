// Stand-in for HOTween's hidden update component: the object whose Update runs all tweens each frame.
using UnityEngine;

namespace Holoville.HOTween
{
	internal sealed class HOTweenRunner : MonoBehaviour
	{
		void Update()
		{
			HOTween.UpdateAll();
		}
	}
}
