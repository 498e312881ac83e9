/*
 * Gives access to the assembly's embedded resources under the name
 * HaxballZastave.Properties.Resources.
 */
namespace HaxballZastave.Properties
{
    class Resources
    {
        public static System.Resources.ResourceManager ResourceManager = new System.Resources.ResourceManager("HaxballZastave.Properties.Resources", typeof(Resources).Assembly);
    }
}
