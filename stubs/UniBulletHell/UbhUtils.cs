// Stand-in for Uni Bullet Hell's UbhUtils namespace, which BBZ11LaserEyesAction imports; it calls
// none of its members (the library's helpers it uses are UbhUtil's).
namespace UbhUtils
{
}
