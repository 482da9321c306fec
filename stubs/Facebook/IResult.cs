// Stand-in for the Facebook SDK for Unity (Facebook.Unity): the result every SDK call answers.
namespace Facebook.Unity
{
    public interface IResult
    {
        string RawResult { get; }
        string Error { get; }
        bool Cancelled { get; }
    }
}
