using System;
using System.Collections.Generic;
using System.Threading.Tasks;

/// <summary>
/// Runs slow jobs (reading and unpacking data files) off the main thread, one at a time in the
/// order given, and hands each result back on the main thread. The jobs queued during a frame run
/// at the queue's next update, which waits for them, so a run repeats frame for frame.
/// </summary>
public class WorkQueue : Singleton<WorkQueue>
{
	/// <summary>
	/// What a job gave: its result, or the exception it threw.
	/// </summary>
	public class Response
	{
		public object result;
		public Exception exception;
	}

	private class Job
	{
		public Func<object> work;
		public Action<Response> handleResponse;
	}

	private readonly Queue<Job> jobs = new Queue<Job>();

	/// <summary>
	/// Queues a job that gives nothing back.
	/// </summary>
	public static void Do(Action work)
	{
		Do(() =>
		{
			work();
			return null;
		}, null);
	}

	/// <summary>
	/// Queues a job; handleResponse gets its result on the main thread.
	/// </summary>
	public static void Do(Func<object> work, Action<Response> handleResponse)
	{
		instance.jobs.Enqueue(new Job { work = work, handleResponse = handleResponse });
	}

	/// <summary>
	/// Drops the jobs not run yet.
	/// </summary>
	public void CancelAll()
	{
		jobs.Clear();
	}

	private void Update()
	{
		int count = jobs.Count;
		for (int i = 0; i < count && jobs.Count > 0; i++)
		{
			Job job = jobs.Dequeue();
			Response response = new Response();
			try
			{
				response.result = Task.Run(job.work).GetAwaiter().GetResult();
			}
			catch (Exception e)
			{
				response.exception = e;
				Log.Error("WorkQueue: job failed: {0}", e);
			}
			if (job.handleResponse != null)
			{
				job.handleResponse(response);
			}
		}
	}
}
