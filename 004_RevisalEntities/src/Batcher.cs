/*
 * Runs caller-supplied actions over a sequence of values inside one transaction on a dedicated
 * session, then commits and issues a vacuum statement. Every 500 counted items the session is
 * flushed and cleared so memory stays bounded. Create a Batcher, call Execute as needed, then
 * Dispose it, which unbinds the session from the current-session context if the constructor bound
 * it.
 */
using System;
using System.Diagnostics;
using NHibernate;
using NHibernate.Context;

namespace Revisal.Entities {
	public sealed class Batcher : IDisposable {
		#region fields

		private const Int32 BatchSize = 500;
		/// <summary>
		/// Set only when the constructor binds the session, so Dispose unbinds exactly what it
		/// bound.
		/// </summary>
		private Boolean replaceCurrentSession;

		#endregion

		#region properties

		public ISession Session { get; private set; }

		#endregion

		#region constructors

		public Batcher(Boolean enableCache = false) {
			Session = NhConfiguration.OpenSession();
			// With Commit flush mode, changes reach the database only at commit or at the explicit
			// Flush calls in Execute.
			Session.FlushMode = FlushMode.Commit;

			// The batch session becomes the thread's current session until Dispose.
			if(enableCache) {
				this.replaceCurrentSession = true;
				CurrentSessionContext.Bind(Session);
			}
		}

		#endregion

		public Boolean Execute<T>(System.Collections.Generic.IEnumerable<T> values, Func<ISession, T, ActionResult> action,
								Action<Exception> errorHandler = null) {
			DateTime start = DateTime.Now;
			using(var transaction = Session.BeginTransaction()) {
				try {
					var count = 0;
					foreach(var value in values) {
						if(action(Session, value) == ActionResult.Continue) {
							count++;
						}

						// count rises only on Continue, so this also fires while count is still 0,
						// and on each non-Continue item while count rests at 500, 1000 and so on.
						if(count % BatchSize == 0) {
							Session.Flush();
							Session.Clear();
							Trace.WriteLine("Flush batch " + count);
						}
					}
					transaction.Commit();
					if(count > 0) {
						// Runs after the commit, so a vacuum failure does not undo the committed
						// data but still reaches the catch below.
						Vacuum(Session);
					}
				}
				catch(Exception exc) {
					// Without a handler the exception propagates to the caller; with one, Execute
					// returns false instead of true.
					if(errorHandler == null) {
						throw;
					}
					else {
						errorHandler(exc);
						return false;
					}
				}
			}
			Trace.WriteLine("Batch duration : " + (DateTime.Now - start));
			return true;
		}

		private void Vacuum(ISession session) {
			var query = session.CreateSQLQuery("vacuum");
			try {
				query.ExecuteUpdate();
			}
			catch(Exception ex) {
				throw new Exception("Baza de date pare corupta.", ex);
			}
		}

		public void Dispose() {
			if(replaceCurrentSession) {
				CurrentSessionContext.Unbind(Session.SessionFactory);
			}
			Session.Dispose();
		}
	}
}
