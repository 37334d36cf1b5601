/*
 * Holds one user's name, value, birthday and department as plain properties, plus a list of child
 * User records so users can nest.
 */
using System;
using System.Collections.Generic;

namespace WindowsTest
{
    public class User
    {
        private string name;
        private int value;
        private DateTime birthday;
        private string dept;
        private List<User> users;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public int Value
        {
            // this. is required because the setter's implicit parameter is also named value and
            // would otherwise shadow the field.
            get { return this.value; }
            set { this.value = value; }
        }
        public DateTime Birthday
        {
            get { return birthday; }
            set { birthday = value; }
        }
        public string Dept
        {
            get { return dept; }
            set { dept = value; }
        }
        public List<User> Users
        {
            get { return users; }
            set { users = value; }
        }
    }
}
