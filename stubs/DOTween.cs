// Stand-in for the DOTween tween library: the scripts name its namespace and call nothing in it.
namespace DG.Tweening { }
