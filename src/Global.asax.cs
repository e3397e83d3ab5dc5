using System;
using System.Web;
using System.IO;
using System.Xml;
using System.Diagnostics;


namespace IT_Project_2014
{
    /// <summary>
    /// Application-wide helpers over two XML files: the event settings and the registration list.
    /// Every call reloads the file from disk, so nothing is cached between requests.
    /// </summary>
    public class Global : System.Web.HttpApplication
    {
        /// <summary>
        /// Absolute paths set once in Application_Start; the static helpers below rely on them
        /// being set before any page runs.
        /// </summary>
        public static string settingsPath;
        public static string listPath;
        // Held while the list file is read or rewritten, and by the sign-up page from its seat check
        // to the save, so that two registrations at once neither overwrite each other, read a
        // half-saved file nor both take the last seat.
        public static readonly object listLock = new object();

        protected void Application_Start(object sender, EventArgs e)
        {
            //Tworzenie zmiennej dostępnej w calej aplikacji określającej ścieżkę do pliku ustawień
            settingsPath = Server.MapPath("Register_Settings.xml");
            listPath = Server.MapPath("Register_List.xml");
        }

        protected void Session_Start(object sender, EventArgs e)
        {
            
        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {

        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {

        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {

        }

        //Funkcja ładowania zmiennych z pliku ustawień
        public static string LoadVariableFromXml(string variable)
        {
            // Element name most recently seen; a value is taken only when the element's first
            // child is text.
            string varString = "";
            // Returned unchanged when the element is absent or empty, so callers that convert it
            // to a number will throw.
            string returnValue = "<-- Wartość nie jest poprawnie ustawiona -->";
            bool set = false;
            string error_message = "Wartość zmiennej " + variable + " nie została ustawiona w pliku konfiguracyjnym <br />(" + Global.settingsPath + ").";

            XmlReader reader = XmlReader.Create(Global.settingsPath);
            // Every match is taken, so if a tag occurs more than once the last one wins.
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    varString = reader.Name;
                    // Steps into the element's first child; an empty element yields no text node
                    // and is skipped.
                    reader.Read();
                    if (reader.NodeType == XmlNodeType.Text)
                    {
                        if (varString == variable)
                        {
                            returnValue = reader.Value;
                            set = true;
                        }
                    }
                }
            }
            // Closed here rather than in a finally, so an exception while reading leaves the file
            // handle open.
            reader.Close();

            if (set == false)
            {
            }

            return returnValue;
        }


        //Dodawanie do xml'a

        public static void AddXmlContent(XmlDocument doc, XmlElement element, string tag, string value)
        {
            // Creates the child element and its text node; the value is stored as given, and the
            // XmlDocument escapes it when saved.
            XmlElement newElem = doc.CreateElement(tag);
            XmlText newText = doc.CreateTextNode(value);

            element.AppendChild(newElem);
            newElem.AppendChild(newText);

            Debug.Write("Dodanie do pliku!\n");
        }


         // Ilość zarejestrowanych ATOMÓW!
        public static int GetRegisteredCount()
        {
            XmlDocument doc = new XmlDocument();
           
            lock (listLock)
            {
                doc.Load(listPath);
            }
            // Counts every "item" element anywhere in the list file, and this count is the number
            // of seats taken.
            return doc.GetElementsByTagName("item").Count;
        }

        //Pobiera maksymalną ilość rejestrujących się.
        public static int GetMaxRegisteredCount()
        {
            // Throws FormatException if the "number" setting is missing or not an integer.
            return Convert.ToInt32(LoadVariableFromXml("number"));
        }


        public static void AddToRegisteredList(string name, string surname, string email)
        {
            lock (listLock)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Global.listPath);
                XmlNode root = doc.DocumentElement;
                XmlElement item = doc.CreateElement("item");

                //Dodanie elementu
                root.AppendChild(item);

                // The list on disk does not hold the new item yet, so with 3 saved items the new id is
                // "4". Ids stay unique only while the list is appended to and cleared, never edited.
                AddXmlContent(doc, item, "id", (GetRegisteredCount() + 1).ToString());
                AddXmlContent(doc, item, "name", name);
                AddXmlContent(doc, item, "surname", surname);
                AddXmlContent(doc, item, "email", email);

                Debug.Write("KOMUNIKAT:" + item.InnerText + "\n");


                //Tylko w celach informacyjnych podczas konsolowania.
                Debug.Write("Dodanie do listy:\n");
                // Reads the file again before saving, so this shows the same id that was stored.
                Debug.Write("Id:" + (GetRegisteredCount() + 1).ToString() + "\n");
                Debug.Write("Imię: " + name + "\n");
                Debug.Write("Nazwisko: " + surname + "\n");
                Debug.Write("email:" + email + "\n");



                //Zapisanie nowego atromu na to tak żeby był przy enxcie dostępny to nowego połączenia. Bez tego zmiany nie będą widoczne.
                doc.Save(listPath);
            }
        }


        public static void CleanRegisterList()
        {
            lock (listLock)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Global.listPath);
                XmlNode root = doc.DocumentElement;

                Debug.Write("Węzeł do usunięcia: " + root.InnerText + "\n");

                // Removes the root's children and also its attributes, leaving an empty root element.
                root.RemoveAll();

                //Zapisanie nowego atromu na to tak żeby był przy enxcie dostępny to nowego połączenia. Bez tego zmiany nie będą widoczne.
                doc.Save(listPath);
            }
        }

        

    }





}
