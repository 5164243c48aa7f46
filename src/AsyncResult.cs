/*
 * Callbacks fill value and set isDone, and WaitForCompletition yields each frame until that
 * happens.
 */
using System.Collections;

public class AsyncResult<T> {
	public T value = default(T);
	public bool error = false;
	public bool isDone = false;

	public IEnumerator WaitForCompletition() {
		while (!isDone) {
			yield return null;	// Will wait for 1 frame
		}
	}

	public void Initialize() {
		error = false;
		isDone = false;
		value = default(T);
	}
}
