// Stand-in for Firebase Analytics (Firebase.Analytics): the namespace the data assets name; they
// call none of its members yet.
namespace Firebase.Analytics
{
}
