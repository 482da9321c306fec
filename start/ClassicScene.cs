// The classic table scene's part: its root objects and the scene data the jobs read.
public static class ClassicScene
{
    public static void Build()
    {
    }
}
