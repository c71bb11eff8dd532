// The mod namespace Main.2.cs imports; nothing is taken from it.
namespace ISmooth
{
}
