/*
 * Wraps a synchronized Queue of ClientHandler objects, so each single Enqueue, Dequeue or Count
 * call takes the queue's lock. SyncRoot exposes that lock to callers that need several calls done
 * as one step. Dequeue on an empty pool throws InvalidOperationException.
 */
namespace scdesigner
{
	/// <summary>
	/// Summary description for ClientConnectionPool.
	/// </summary>
	internal class ClientConnectionPool
	{
		private System.Collections.Queue SyncdQ = System.Collections.Queue.Synchronized(new System.Collections.Queue());

		public void Enqueue(ClientHandler client)
		{
			SyncdQ.Enqueue(client);
		}

		public ClientHandler Dequeue()
		{
			return (ClientHandler)SyncdQ.Dequeue();
		}

		public int Count
		{
			get
			{
				return SyncdQ.Count;
			}
		}

		public object SyncRoot
		{
			get
			{
				return SyncdQ.SyncRoot;
			}
		}
		
		public ClientConnectionPool()
		{
		}
	}
}
