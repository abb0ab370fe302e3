/*
 * Static persistence layer over the NHibernate session held by NhConfiguration. SaveObject and
 * SaveList open a transaction on the current session, link parents, save, commit, and clear the
 * session once it tracks more than 300 entities. On any exception they roll back and close the
 * current session, so the next call starts with a fresh one, and they return false instead of
 * throwing. The read helpers query the current session directly.
 */
using NHibernate.Linq;
using Revisal.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Draverix.Revisal.Migration
{
    public class RepositoryV5
    {
        public static string Folder { get; set; }

        /// <summary>
        /// Takes the first Angajator in the database as the parent. First throws when there is
        /// none, which SaveObject turns into false.
        /// </summary>
        public static void LoadSalariatParent(NHibernate.ISession session, Salariat entity)
        {

            entity.Angajator = session.Query<global::Revisal.Entities.Angajator>().First();

        }

        /// <summary>
        /// Replaces the Salariat reference with the persisted one that has the same Id, or null if
        /// none is found. entity.Salariat must be non-null.
        /// </summary>
        public static void LoadContractParent(NHibernate.ISession session, Contract entity)
        {
            entity.Salariat = session.Query<Salariat>().Where(s => s.Id == entity.Salariat.Id).FirstOrDefault();
        }
        
        public static bool SaveObject<T>(T data,EntityNames entityName) where T : uNhAddIns.Entities.Entity
        {
           var session = NhConfiguration.CurrentSession();
            using (var t = session.BeginTransaction())
            {
                try
                {
                    System.Diagnostics.Stopwatch st = new System.Diagnostics.Stopwatch();
                    if (data is Salariat)
                    {
                        LoadSalariatParent(session, data as Salariat);
                    }
                    // This branch depends on entityName, not on the runtime type. A mismatched
                    // type makes data as Contract null, and the failure that follows returns
                    // false.
                    if (entityName == EntityNames.Contract)
                    {
                        LoadContractParent(session, data as Contract);
                    }
                    session.SaveOrUpdate(data);
                    // Root entities are also audited inside the same transaction, so the audit
                    // rows commit or roll back with the entity.
                    var rootEntity = data as IRootEntity;
                    if (rootEntity != null)
                    {
                        Utils.Audit(rootEntity,session);
                    }

                    t.Commit();

                    st.Stop();

                    System.Diagnostics.Trace.WriteLine("-------------------" + st.ElapsedMilliseconds + " for Save entity " + entityName);

                    // Clearing bounds the first-level cache. Objects loaded before it become
                    // detached, e.g. a Salariat fetched for an earlier contract.
                    if (session.Statistics.EntityCount > 300)
                    {
                        session.Clear();
                    }
                    return true;
                }
                catch (Exception)
                {
                    
                    // The session is closed after rollback because an NHibernate session that
                    // threw should not be reused.
                    t.Rollback();

                    NhConfiguration.CloseCurrentSession();
                }
            }

            return false;
        }

        /// <summary>
        /// Closes the session first so the delete runs in a fresh one. Load returns a proxy, so a
        /// missing id fails only at delete or commit and yields false.
        /// </summary>
        public static bool DeleteSalariat(Guid id)
        {
            NhConfiguration.CloseCurrentSession();
            var session = NhConfiguration.CurrentSession();
            using (var t = session.BeginTransaction())
            {
                try
                {
                    var data = session.Load<Salariat>(id);

                    session.Delete(data);

  
                    t.Commit();
                    return true;
                }
                catch
                {
                    
                    t.Rollback();

                    NhConfiguration.CloseCurrentSession();
                }
            }

            return false;
        }

        /// <summary>
        /// Works in two passes: it first attaches a parent to every child, then saves every Entity.
        /// data is enumerated up to three times, counting Count, so a lazy sequence would rebuild
        /// its items and lose the parents set in the first pass.
        /// </summary>
        public static bool SaveList<T>(IEnumerable<T> data) where T : AutoMappedAuditableEntity
        {
            var session = NhConfiguration.CurrentSession();

            using (var t = session.BeginTransaction())
            {
                try
                {
                    System.Diagnostics.Stopwatch st = new System.Diagnostics.Stopwatch();
                    st.Start();
                    foreach (var item in data)
                    {
                        if (item is IChildEntity)
                        {
                            var child = (IChildEntity)item;
                            // Load returns a proxy without querying, so a missing parent surfaces
                            // only at commit.
                            var parent = session.Load(child.GetParentType(), child.ParentId) as AuditableEntity;

                            if (parent != null)
                            {
                                child.SetParent(parent);
                            }
                        }
                    }

                    foreach (var item in data)
                    {
                            // An item whose Entity is null makes Save throw, which rolls back the
                            // whole list.
                            session.Save(item.Entity);
                    }

                    t.Commit();

                    st.Stop();

                    System.Diagnostics.Trace.WriteLine("-------------------" + st.ElapsedMilliseconds + " for Save entity list of "+data.Count());

                    if (session.Statistics.EntityCount > 300)
                    {
                        session.Clear();
                    }
                    return true;
                }
                catch (Exception)
                {
                    t.Rollback();

                    NhConfiguration.CloseCurrentSession();
                }
            }

            return false;
        }

        /// <summary>
        /// Returns null when no employer has been saved yet.
        /// </summary>
        public static global::Revisal.Entities.Angajator GetAngajator()
        {
            var session = NhConfiguration.CurrentSession();

            return session.Query<global::Revisal.Entities.Angajator>().FirstOrDefault();

        }

        public static Salariat GetSalariat(Guid id)
        {
            var session = NhConfiguration.CurrentSession();

            return session.Query<Salariat>().Where(s => s.Id == id).FirstOrDefault();
        }

        public static void CloseCurrentSession()
        {
            NhConfiguration.CloseCurrentSession();
        }

        /// <summary>
        /// Checks for an exact Cnp match among saved employees.
        /// </summary>
        public static bool SalariatExists(string cnp)
        {
            var session = NhConfiguration.CurrentSession();

            return session.Query<Salariat>().Where(s => s.Cnp == cnp).Any();
        }
    }
}
