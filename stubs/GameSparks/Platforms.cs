// Stand-in for the GameSparks SDK (GameSparks.Platforms): the timer and web socket interfaces that src/GameSparks/Platforms extends.
namespace GameSparks.Platforms
{
    public interface IGameSparksTimer
    {
    }

    public interface IGameSparksWebSocket
    {
    }
}
