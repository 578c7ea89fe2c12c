// Stand-in for the DOTween tweening package: a script names its namespace, and nothing of it is called.
namespace DG.Tweening { }
