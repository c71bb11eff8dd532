// The title menu imports this namespace; nothing of it is used yet.
namespace Terraria.Graphics.Capture
{
}
