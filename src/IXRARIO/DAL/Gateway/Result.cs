/*
 * Outcome of DbGateway.Run: a success flag, or the caught exception's message.
 */
namespace IXRARIO.DAL.Gateway
{
    public class Result
    {
        public bool ResultState { get; set; }
        public string SqlError { get; set; }
    }
}
