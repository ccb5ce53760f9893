/*
 * Supplies a fixed list of four people through one lazily created instance. The factory hands that
 * instance to the web service, which serializes the list it returns.
 */
using System.Collections.Generic;
using System.Web;
using WebService4ExtJS.Model;

namespace WebService4ExtJS.Controllers
{
    public class People : IPeople
    {
        private static People instance;
        public static People Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new People();
                }
                return instance;
            }
        }
        
        public List<Person> GetPeople()
        {
            // A new list is built on every call, so a caller can change the result without
            // affecting later calls.
            List<Person> result = new List<Person>();
            result.Add(new Person(1,"John","Doe","1980-03-05"));
            result.Add(new Person(2, "Michael", "Crowd", "1975-05-12"));
            result.Add(new Person(3, "Gunnar", "Rasmundsson", "1982-12-07"));
            result.Add(new Person(4, "Alicia", "Mankind", "1985-04-01"));
            return result;
        }

    }
}
