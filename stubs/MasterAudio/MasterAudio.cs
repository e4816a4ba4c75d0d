// Stand-in for DarkTonic's MasterAudio (DarkTonic.MasterAudio): the namespace the octopus's head
// attacks import; they call none of its members (no sound is played).
namespace DarkTonic.MasterAudio
{
}
