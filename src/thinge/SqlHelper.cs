/*
 * Stores RegEntity rows in a SQLite file in the app's local storage folder. The constructor opens
 * one shared connection and creates the table if it does not exist, and the read, save and delete
 * methods run under a static lock. SaveItem first asks select whether the codeshare is already
 * stored. It then either updates that row or inserts a new one.
 */
using SQLite;
using System.Collections.Generic;
using System.Linq;
using PCLStorage;

namespace ELBETOR.thinge
{
    public class SqlHelper
    {
        readonly SQLiteConnection database;
        /// <summary>
        /// Static, so every SqlHelper instance shares the same lock.
        /// </summary>
        static object locker = new object();

        public SqlHelper(string dbPath)
        {
            database = GetConnection();
            database.CreateTable<RegEntity>();
        }

        /// <summary>
        /// Each call opens a new connection to the same fixed file name.
        /// </summary>
        public SQLiteConnection GetConnection()
        {


            var sqliteFilename = "iwqgget.db3";
            var folder = FileSystem.Current.LocalStorage;
            var path = PortablePath.Combine(folder.Path, sqliteFilename);

            return new SQLiteConnection(path);
        }

        public IEnumerable<RegEntity> GetItems()
        {
            lock (locker)
            {
                // ToList runs the query while the lock is still held, rather than returning a lazy
                // query that would run after release.
                return database.Table<RegEntity>().Select(i => i).ToList();

            }
        }

        public RegEntity GetItem(string city, string name_of_file, string location, string datetime, string codeshare)
        {
            lock (locker)
            {
                // All five fields must match exactly; returns null when no row does.
                return database.Table<RegEntity>().FirstOrDefault(x => x.city == city && x.name_of_file == name_of_file && x.location == location && x.datetime == datetime && x.codeshare == codeshare);
            }
        }
        /// <summary>
        /// Uses its own connection outside the lock and returns the codeshare of the last matching
        /// row. The result therefore equals the argument when a match exists and is empty
        /// otherwise.
        /// </summary>
        public string select(string codeshare)
        {
            using SQLiteConnection localdatabase = new SQLiteConnection(database.DatabasePath);
            var rows = localdatabase.Query<RegEntity>("SELECT * FROM RegEntity WHERE codeshare = ?", codeshare);
            string localdata = "";
            foreach (var reg in rows)
            {
                localdata = reg.codeshare;
            }
            return localdata;
        }

        /// <summary>
        /// The update branch returns the row's ID. The insert branch returns the number of rows
        /// added, and sqlite-net writes the new auto-increment key into item.ID.
        /// </summary>
        public int SaveItem(RegEntity item)
        {
            var storedcode = select(item.codeshare);
            lock (locker)
            {
                if (item.codeshare == storedcode)
                { //Update Item, the stored row when the item has no ID
                    if (item.ID == 0) item.ID = database.Table<RegEntity>().First(x => x.codeshare == item.codeshare).ID;
                    database.Update(item);
                    return item.ID;
                    
                }
                else
                {
                    //Save Item
                    return database.Insert(item);
                }
            }
        }

        /// <summary>
        /// Deletes by primary key and returns the count of rows removed, zero when the ID is
        /// absent.
        /// </summary>
        public int DeleteItem(int id)
        {
            lock (locker)
            {
                return database.Delete<RegEntity>(id);
            }
        }




    }
}
