// The mod namespace Main.DrawPlayer.cs imports; nothing is taken from it.
namespace ISmooth
{
}
