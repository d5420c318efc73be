// Stand-in for Unity's script runtime (UnityScript.Lang): the dynamic Array, as far as GameController
// uses it, to make a built-in array of a given length.
namespace UnityScript.Lang
{
	public class Array
	{
		readonly int length;

		public Array(int length)
		{
			this.length = length;
		}

		public System.Array ToBuiltin(System.Type type) => System.Array.CreateInstance(type, length);
	}
}
