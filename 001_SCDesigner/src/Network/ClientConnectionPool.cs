/*
 * Thread-safe FIFO of ClientHandler objects over a synchronized Queue; callers lock SyncRoot so
 * that a Count check and the Dequeue after it act as one step.
 */
using System.Collections.Generic;
using System.Collections;

namespace SCDesigner.Network
{
    public class ClientConnectionPool
    {
        private Queue SyncdQ = Queue.Synchronized(new Queue());
        public void Enqueue(ClientHandler client) { SyncdQ.Enqueue(client); }
        public ClientHandler Dequeue() { return (ClientHandler) SyncdQ.Dequeue(); }
        public int Count { get { return SyncdQ.Count; } }
        public object SyncRoot { get { return SyncdQ.SyncRoot; } }
    }
}
