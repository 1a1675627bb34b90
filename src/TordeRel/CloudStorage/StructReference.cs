namespace TordeRel.CloudStorage
{
	// A value type shared by reference, e.g. a "done" flag a dialog sets for the coroutine waiting on it.
	public class StructReference<T> where T : struct
	{
		public T value;
	}
}
