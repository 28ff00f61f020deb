// Stand-in for the SWS path-mover plug-in: the walk is the component being enabled.
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		/// <summary>Ends the walk and leaves the mover disabled.</summary>
		public void Stop() => enabled = false;
	}
}
