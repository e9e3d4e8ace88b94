/*
 * Logs a fixed greeting to the Unity console with the owning GameObject as context. Outside play
 * mode it also calls Execution.Yield after logging.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Prints the 'Hello, World!' message in the console.")]
    [Help("es", "Imprime el mensaje 'Hello, World!' en la consola.")]
    [AddComponentMenu("")]
    public sealed class HelloWorld : Action
    {
        protected override void OnExecute()
        {
            Execute(gameObject);

            if(!Application.isPlaying)
            {
                Execution.Yield();
            }
        }

        public static void Execute(GameObject gameObject = null)
        {
            Debug.Log("Hello, World!\n", gameObject);
        }
    }
}
