/*
 * Keeps received notices in a SQLite table inside the app's local storage folder. The constructor
 * opens one shared connection and creates the table. Reads, saves and deletes then go through that
 * connection inside a lock, while select opens its own connection to the same file and closes it.
 * SaveItem calls select first to choose between updating and inserting.
 */
using PCLStorage;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ELBETOR.thinge
{
    public class sqlnotification
    {
        private SQLiteConnection notificationdatas;

        public sqlnotification(string dbPath)
        {
            notificationdatas = GetConnection();
            notificationdatas.CreateTable<notificationdatabase>();
        }


        public SQLiteConnection GetConnection()
        {
            // The file name is fixed, so every instance opens the same database file.
            var sqliteFilename = "notififcationiwqg.db3";
            IFolder rootfolder = FileSystem.Current.LocalStorage;
            var Dbpath = PortablePath.Combine(rootfolder.Path, sqliteFilename);
            return new SQLiteConnection(Dbpath, true);
        }

        /// <summary>
        /// Static, so one lock covers every instance of the class.
        /// </summary>
        static object locker = new object();

        public IEnumerable<notificationdatabase> GetItems()
        {
            lock (locker)
            {
                // ToList reads all rows while the lock is still held.
                return (from i in notificationdatas.Table<notificationdatabase>() select i).ToList();
            }
        }

        public notificationdatabase GetItem(string Title, string Description, string Url, string Datetime, string Imageurl) {

            lock (locker)
            {
                // Returns the first row whose five fields all equal the arguments, or null when no
                // row does.
                return notificationdatas.Table<notificationdatabase>().FirstOrDefault(x => x.Title == Title && x.Description == Description && x.Url == Url && x.Datetime == Datetime && x.Imageurl == Imageurl);
            }


        }
        public string select(string Datetime)
        {
            var storeddatetime = "";
            using var conn = new SQLiteConnection(notificationdatas.DatabasePath, true);

            // Returns the Datetime once when any row matches, and an empty string when none does.
            var rows = conn.Query<notificationdatabase>("SELECT * FROM notificationdatabase WHERE Datetime = ?", new Object[] {
            Datetime
            });

            foreach (var item in rows)
            {
                storeddatetime = item.Datetime;

            }
            return storeddatetime;
        }

        public int SaveItem(notificationdatabase item)
        {
            var storeddatetime = select(item.Datetime);


            lock (locker)
            {
                // Example: with one or more stored rows at "10:05", storeddatetime is "10:05", so the
                // row is updated; with none, a new row is inserted.
                if (item.Datetime == storeddatetime)
                {
                    // Update finds the row by the primary key id, taken from the stored row when
                    // the item has none.
                    if (item.id == 0) item.id = notificationdatas.Table<notificationdatabase>().First(x => x.Datetime == item.Datetime).id;
                    notificationdatas.Update(item);

                    return item.id;
                }

                else
                {
                    // Returns the count of rows added rather than the new id.
                    return notificationdatas.Insert(item);
                }
            }
        }
        public int DeleteItem(int id)
        {
            lock (locker)
            {
                return notificationdatas.Delete<notificationdatabase>(id);
            }
        }
    }
}
