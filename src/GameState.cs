/// <summary>
/// The two game modes; BuildScene picks forPlay only for state "play".
/// </summary>
public enum GameState
{
    forMenu,
    forPlay
}
