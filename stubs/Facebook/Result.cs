// Stand-in for the Facebook SDK for Unity (Facebook.Unity): the SDK's result objects (one class
// serves every result interface here).
namespace Facebook.Unity
{
    internal class Result : ILoginResult, IGraphResult
    {
        public Result(string rawResult, string error, bool cancelled)
        {
            RawResult = rawResult;
            Error = error;
            Cancelled = cancelled;
        }

        public string RawResult { get; private set; }
        public string Error { get; private set; }
        public bool Cancelled { get; private set; }

        public override string ToString()
        {
            return "Result(error=" + Error + ", cancelled=" + Cancelled + ") " + RawResult;
        }
    }
}
