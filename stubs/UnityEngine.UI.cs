// Stand-in for Unity's UI (UnityEngine.UI): the scripts only name the namespace.
namespace UnityEngine.UI { }
