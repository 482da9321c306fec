// Stand-in for the Facebook SDK for Unity (Facebook.Unity): its callback delegate types.
namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;
}
