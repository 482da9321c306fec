// Stand-in for the Picker UI asset (namespace Picker): Util.DestroyObject, which destroys an
// object (the asset destroys at once in the editor, at the end of the frame in play).
namespace Picker
{
    public static class Util
    {
        public static void DestroyObject(UnityEngine.Object obj)
        {
            if (obj != null)
            {
                UnityEngine.Object.Destroy(obj);
            }
        }
    }
}
