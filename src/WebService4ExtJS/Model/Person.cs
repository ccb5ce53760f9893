/*
 * Holds one person's id, names and birthday as settable properties, filled either one by one or
 * all at once through the constructor.
 */
namespace WebService4ExtJS.Model
{
    public class Person
    {
        public int Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// Birthday stays a string, and nothing here parses it as a date.
        /// </summary>
        public string Birthday { get; set; }

        public Person()
        {
        }

        public Person(int id, string firstName, string lastName, string birthday)
        {
            Id = id;
            FirstName = firstName;
            LastName = lastName;
            Birthday = birthday;
        }
    }
}
