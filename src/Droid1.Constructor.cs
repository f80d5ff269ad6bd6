/*
 * Gives Droid1 a public parameterless constructor that does no work.
 */
namespace Boot_Logo_Generator
{
    partial class Droid1
    {
        public Droid1()
        {

        }
    }
}
