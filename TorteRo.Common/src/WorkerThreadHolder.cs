using System;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.PointOfService;

namespace TorteRo.Common
{
    public class WorkerThreadHolder : IDisposable
    {
        public const string LoopCoreThreadSlotName = "TorteRo.Common.WorkerThreadHolder.LoopCore";

        //signal when thread is about to finish
        private volatile IEventWait endExecWait = new EventWait();
        
        //indicator of the existence of exception from the worker thread
        private volatile Exception workerThreadException;

        //indicator for worker thread execution
        private volatile Boolean disposed = false;

        //indicator for method in progress
        private volatile Boolean methodInProgress = false;

        //worker thread
        private volatile Thread workerThread = null;

        //target method queue
        public delegate void TargetMethod();
        public delegate bool WorkerThreadCore();
        private volatile Queue<TargetMethod> targetMethodQueue = new Queue<TargetMethod>();

        public WorkerThreadHolder()
        {
            //Initialization
            workerThread = new Thread(WorkerLoop);
            workerThread.IsBackground = false;
            workerThread.SetApartmentState(ApartmentState.STA);
            workerThread.Name = "WorkerThreadHolder";
            workerThread.Start();
        }

        public void Dispose()
        {
            disposed = true;
            endExecWait.Wait(-1);
            endExecWait.Dispose();
        }


        private void WorkerLoop()
        {
            try
            {
                while (true)
                {
                    if (!WorkerLoopCore())
                    {
                        break;
                    }
                }
            }
            finally
            {
                endExecWait.Signal();
            }

            return;
        }

        private bool WorkerLoopCore()
        {
            Thread.Sleep(1);
            Application.DoEvents();
            if(disposed) 
            {
                //worker thread should /always be exited from here
                Thread.FreeNamedDataSlot(LoopCoreThreadSlotName);
                return false;
            }
            if (methodInProgress) return true;

            // get target method from queue
            TargetMethod runningTargetMethod = null;
            lock (targetMethodQueue)
            {
                if (targetMethodQueue.Count > 0)
                {
                    runningTargetMethod = targetMethodQueue.Dequeue();
                }
            }
            try
            {
                if (runningTargetMethod != null)
                {
                    methodInProgress = true;
                    runningTargetMethod(); //worker thread method invocation
                    methodInProgress = false;
                    runningTargetMethod = null;

                    Thread.SetData(Thread.GetNamedDataSlot(LoopCoreThreadSlotName), null);

                    // worker thread is about to finish
                    endExecWait.Signal();
                }
            }
            // thread may arise exception
            catch (Exception wex)
            {
                methodInProgress = false;
                runningTargetMethod = null;

                Thread.SetData(Thread.GetNamedDataSlot(LoopCoreThreadSlotName), null);

                // keep the exception
                workerThreadException = wex;

                // worker thread is about to finish
                endExecWait.Signal();
            }

            return true;
        }

        /// <summary>
        /// Execute method on a worker thread
        /// </summary>
        /// <param name="targetMethod"></param>
        public void ExecuteOnWorkerThread(TargetMethod targetMethod)
        {
            workerThreadException = null;

            lock (targetMethodQueue)
            {
                Thread.SetData(Thread.GetNamedDataSlot(LoopCoreThreadSlotName), new WorkerThreadCore(this.WorkerLoopCore));

                // add target method to queue
                targetMethodQueue.Enqueue(targetMethod);
            }

            // wait until worker thread is to finishes execution
            endExecWait.Wait(-1);

            // re-throw the exception made by the worker thread
            if (workerThreadException != null)
            {
                if (workerThreadException is PosControlException)
                {
                    PosControlException posControlException = workerThreadException as PosControlException;
                    throw new PosControlException(posControlException.Message, posControlException.ErrorCode, posControlException.ErrorCodeExtended, posControlException);
                }
                else if (workerThreadException is System.ServiceModel.FaultException)
                    throw workerThreadException;
                else
                    throw new Exception(workerThreadException.Message, workerThreadException);
            }
        }
    }
}
