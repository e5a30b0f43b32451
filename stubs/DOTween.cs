// Stand-in for the DOTween tweening library (DG.Tweening), which NuGet does not serve: the scripts import it and use nothing of it.
namespace DG.Tweening
{
}
