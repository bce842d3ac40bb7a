// Stand-in for DOTween (the tween library): StoryManager only imports its namespace, so it is empty here.
namespace DG.Tweening { }
