// Stand-in for Firebase Remote Config (Firebase.RemoteConfig): the namespace the sale configs
// import; they call none of its members (the game reads remote values through RocketRemoteConfig).
namespace Firebase.RemoteConfig
{
}
