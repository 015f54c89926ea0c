// Test data: the program that the tests pack into an .rfe package.
// Run, it leaves "<its own path>.ran" behind, for the tests to see that it ran.
class Tool
{
    static void Main()
    {
        System.IO.File.WriteAllText(typeof(Tool).Assembly.Location + ".ran", "");
    }
}
