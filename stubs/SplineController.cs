// Stand-in for Curvy's spline follower (FluffyUnderware.Curvy.Controllers.SplineController), which moves an
// opponent along its track: here it holds the speed, and enabling it is all that starts or stops it.
using UnityEngine;

namespace FluffyUnderware.Curvy.Controllers
{
    public class SplineController : MonoBehaviour
    {
        public float Speed { get; set; }
    }
}
