/*
 * Polls every pooled ClientHandler with a fixed set of worker threads. Each thread takes a handler
 * from the shared pool, runs one Process pass on it, and puts it back while it is still Alive, so
 * handlers are served in turn. Stop ends the loops, waits for the threads and then stops any
 * handlers left in the pool.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace SCDesigner.Network
{
    class ClientService
    {
        private const int NUM_OF_THREAD = 20;
        private ClientConnectionPool ConnectionPool;
        private bool ContinueProcess;
        private Thread[] ThreadTask = new Thread[NUM_OF_THREAD];

        public ClientService(ClientConnectionPool ConnectionPool)
        {
            this.ConnectionPool = ConnectionPool;
        }

        public void Start() {
            try
            {
                ContinueProcess = true;
                for (int i = 0; i < ThreadTask.Length; i++) {
                    ThreadTask[i] = new Thread(new ThreadStart(Process));
                    ThreadTask[i].Priority = ThreadPriority.Lowest;
                    ThreadTask[i].CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                    ThreadTask[i].Start();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("Exception in ClientService_Start(): " + err.ToString());
            }
        }

        private void Process() {
            ClientHandler handler = null;

            while (ContinueProcess)
            {
                try
                {
                    handler = null;
                    // Count and Dequeue run under one lock, so two threads cannot both see the
                    // last handler and have the second Dequeue fail on an empty queue.
                    lock (ConnectionPool.SyncRoot)
                    {
                        if (ConnectionPool.Count > 0)
                        {
                            handler = ConnectionPool.Dequeue();
                        }

                    }
                    if (handler != null)
                    {
                        if (handler.ClientSocket.Connected)
                        {
                            handler.Process();
                            // A handler stopped during Process is not requeued and drops out of
                            // the pool.
                            if (handler.Alive)
                            {
                                ConnectionPool.Enqueue(handler);
                            }
                        }
                        else
                        {
                            // A disconnected handler is stopped and not put back.
                            handler.Stop();
                        }
                    }
                    else
                    {
                        // Idle threads wait 100 ms before polling the empty pool again.
                        Thread.Sleep(100);
                    }
                }
                catch (Exception err)
                {
                    // MessageBox.Show blocks this worker until the box is closed.
                    MessageBox.Show("Exception in ClientService_Process(): " + err.ToString());
                    if (handler != null)
                    {
                        handler.Stop();
                    }
                }
            }
        }

        public void Stop()
        {
            ContinueProcess = false;

            for (int i = 0; i < ThreadTask.Length; i++)
            {
                if (ThreadTask[i] != null && ThreadTask[i].IsAlive)
                {
                    // Join waits for each thread to finish its current pass, including any sleep
                    // or open message box.
                    ThreadTask[i].Join();
                }
            }
            // Handlers that threads put back before exiting are stopped here.
            while (ConnectionPool.Count > 0)
            {
                ClientHandler ch = ConnectionPool.Dequeue();
                ch.Stop();
            }
        }
    }
}
