/*
 * Collects static helpers for a Unity game. They load sprites and prefabs from Resources, create,
 * parent and toggle GameObjects, and parse strings into numbers with fallbacks. They also format
 * numbers as grouped or compact text, roll weighted random choices, compute angles between
 * positions and scale sizes against an 800 by 480 reference screen. Most methods stand alone;
 * GetStringToInt parses each part through GetInt, GetAngleFromTwoPosition picks a planar helper
 * that wraps through Get360Angle, and RollEqualChance builds uniform weights for RollChance. The
 * class derives from MonoBehaviour so its static methods can call Instantiate and Destroy
 * directly.
 */
using System;
using System.Collections;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace Core.Util
{
    public class Utils : MonoBehaviour
    {
        /// <summary>
        /// Chooses the plane in which GetAngleFromTwoPosition measures direction: X_AND_Y gives a
        /// rotation about z for x-y layouts, X_AND_Z a rotation about y for movement over the x-z
        /// ground.
        /// </summary>
        public enum AXIS
        {
            X_AND_Y,
            X_AND_Z,
        }

        /// <summary>
        /// Returns every Sprite found at the path under a Resources folder, including the
        /// sub-sprites of a sliced texture; an empty array comes back when nothing matches.
        /// </summary>
        public static Sprite[] LoadListSprite(string path)
        {
            var sprites = Resources.LoadAll<Sprite>(path); // note that no file type suffix is needed
            return sprites;
        }

        /// <summary>
        /// Writes txt into a Text component on the first child only, as for a button whose label is
        /// its first child. Nothing happens when the object has no children or that child has no
        /// Text, but the object must carry a RectTransform, since that component is read before any
        /// check.
        /// </summary>
        public static void SetText(GameObject obj, string txt)
        {
            if (obj.GetComponent<RectTransform>().childCount == 0)
                return;

            var child = obj.transform.GetChild(0).gameObject;
            var component = child.GetComponent<Text>();
            if (null != component)
            {
                component.text = txt;
            }
        }

        /// <summary>
        /// Loads one Sprite from a Resources path given without extension; null comes back if no
        /// Sprite is found there.
        /// </summary>
        public static Sprite LoadSprite(string pathName)
        {
            var newSprite = Resources.Load<Sprite>(pathName);
            return newSprite;
        }

        /// <summary>
        /// UnityEngine.Random.Range for ints excludes its upper bound, so max + 1 makes max
        /// reachable: Random(1, 6) returns 1 through 6 inclusive.
        /// </summary>
        public static int Random(int min, int max)
        {
            return UnityEngine.Random.Range(min, max + 1);
        }

        /// <summary>
        /// The parsed parts are written to the caller's ints; fewer than three dash-separated parts
        /// throws IndexOutOfRangeException, which is logged and rethrown.
        /// </summary>
        public static void GetStringToInt(string str, ref int a, ref int b, ref int c)
        {
            // An empty string leaves a, b and c untouched, while a null string passes this test
            // and throws in Split, outside the try. Non-numeric parts do not throw but become 0
            // through GetInt, so "5-x-7" gives 5, 0 and 7, and parts after the third are ignored.
            if (str != String.Empty)
            {
                var parts = str.Split('-');
                try
                {
                    a = GetInt(parts[0]);
                    b = GetInt(parts[1]);
                    c = GetInt(parts[2]);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    throw;
                }
            }
        }

        /// <summary>
        /// Reports whether the trimmed text parses as an int; null, blank, non-numeric and
        /// out-of-range text such as "3000000000" all end in a caught exception and return false.
        /// </summary>
        public static bool IsInt(String num)
        {
            try
            {
                int rs = int.Parse(num.Trim());
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        public static GameObject InstanceObject(float t, GameObject obj, Vector3 point)
        {
            GameObject instanceObject = null;
            return instanceObject;
        }


        /// <summary>
        /// A coroutine, so it must be run through StartCoroutine on an active MonoBehaviour. After
        /// waiting t seconds it spawns a copy of obj at point with no rotation and schedules that
        /// copy's destruction time seconds later. WaitForSeconds follows Time.timeScale, so a
        /// paused game also pauses the delay.
        /// </summary>
        public static IEnumerator InsObject(float t, GameObject obj, Vector3 point, float time)
        {
            yield return new WaitForSeconds(t);
            GameObject objCreate = Instantiate(obj, point, Quaternion.identity);
            Destroy(objCreate, time);
        }

        /// <summary>
        /// Tìm giá trị y của một điểm thuộc phương trình qua 2 điểm bất kỳ
        /// </summary>
        /// <returns>The in vector into two point.</returns>
        /// <param name="a">First point</param>
        /// <param name="b">Two point</param>
        /// <param name="x">The index, the y need to find</param>
        public static float GetYInVectorIntoTwoPoint(Vector2 a, Vector2 b, float x)
        {
            float y_;
            // Builds the line y = slope * x + intercept through a and b and evaluates it at x. For
            // a = (0, 1) and b = (2, 5) the slope is 4 / 2 = 2 and the intercept 1, so x = 3 gives
            // 7. When a.x equals b.x the slope is a float division by zero, giving infinity or NaN
            // instead of an exception.
            float BD_a = (a.y - b.y) / (a.x - b.x);
            float BD_b = a.y - BD_a * a.x;
            y_ = BD_a * x + BD_b;
            return y_;
        }

        public static float GetAngleFromTwoPosition(Transform fromTrans, Transform toTrans, AXIS axisMove)
        {
            // Dispatches on the plane; any value outside the two declared members returns 0.
            switch (axisMove)
            {
                case AXIS.X_AND_Y:
                    return GetZangleFromTwoPosition(fromTrans, toTrans);

                case AXIS.X_AND_Z:
                    return GetYangleFromTwoPosition(fromTrans, toTrans);

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Angle in degrees of the x-z direction from fromTrans to toTrans, measured from the +z
        /// axis toward +x because Atan2 receives x as its first argument. A null transform yields 0
        /// instead of throwing.
        /// </summary>
        private static float GetYangleFromTwoPosition(Transform fromTrans, Transform toTrans)
        {
            if (fromTrans == null || toTrans == null)
                return 0;
            float x = toTrans.position.x - fromTrans.position.x;
            float z = toTrans.position.z - fromTrans.position.z;

            float rotation = Mathf.Atan2(x, z) * Mathf.Rad2Deg;
            // Wrapped into 0 to 360 and then negated, so the result lies from -360 to 0: a target
            // at (1, 0, 1) seen from the origin gives Atan2(1, 1) = 45, returned as -45.
            rotation = -Get360Angle(rotation);

            return rotation;
        }

        /// <summary>
        /// Adds or removes whole turns until the value lies within 0 to 360, inclusive at both
        /// ends: -30 becomes 330 and 725 becomes 5. 360 stays 360 because only values above it are
        /// reduced. Large magnitudes cost one loop pass per turn.
        /// </summary>
        public static float Get360Angle(float angle)
        {
            while (angle < 0f)
            {
                angle += 360f;
            }
            while (360f < angle)
            {
                angle -= 360f;
            }

            return angle;
        }

        /// <summary>
        /// Same scheme as the y-angle helper but in the x-y plane, measured from +y toward +x; null
        /// transforms give 0.
        /// </summary>
        private static float GetZangleFromTwoPosition(Transform fromTrans, Transform toTrans)
        {
            if (fromTrans == null || toTrans == null)
                return 0;

            float x = toTrans.position.x - fromTrans.position.x;
            float y = toTrans.position.y - fromTrans.position.y;

            float rotation = Mathf.Atan2(x, y) * Mathf.Rad2Deg;
            // A target straight up gives 0. One to the right gives 90, returned as -90. One
            // straight down gives Atan2(0, -1) = 180, returned as -180.
            rotation = -Get360Angle(rotation);

            return rotation;
        }

        /// <summary>
        /// Resets six caller-owned flags to false in one call; each argument must be an assignable
        /// variable passed by ref.
        /// </summary>
        public static void SetFalseBool(ref bool value1, ref bool value2, ref bool value3, ref bool value4,
            ref bool value5, ref bool value6)
        {
            var value = false;
            value6 = value;
            value5 = value;
            value4 = value;
            value3 = value;
            value2 = value;
            value1 = value;
        }

        /// <summary>
        /// Parses the trimmed text as an int and returns 0 for null, non-numeric or overflowing
        /// text. A real "0" also gives 0, so IsInt is what tells a parsed zero from a failure.
        /// </summary>
        public static int GetInt(String num)
        {
            try
            {
                return Int32.Parse(num.Trim());
            }
            catch (Exception e)
            {
                return 0;
            }
        }

        /// <summary>
        /// Cài đặt trạng thái active cho game object
        /// </summary>
        /// <param name="_obj">game object cần cài đặt</param>
        /// <param name="isActive">trạng thái muốn cài đặt</param>
        public static void SetActiveObject(GameObject _obj, bool isActive)
        {
            if (_obj != null)
            {
                _obj.SetActive(isActive);
            }
        }

        /// <summary>
        /// Chuyển đổi thành phần cha con cho hai game object
        /// </summary>
        /// <param name="_child">Object cần set cha mới (sẽ bỏ cha cũ đi)</param>
        /// <param name="_parent">Object muốn set làm cha</param>
        public static void SetParent(GameObject _child, GameObject _parent)
        {
            if (_child != null && _parent != null)
            {
                // SetParent with one argument keeps the child's world position, so its local
                // position, rotation and scale change to match the new parent.
                _child.transform.SetParent(_parent.transform);
            }
        }

        /// <summary>
        /// Same fallback rule as GetInt for 64-bit values: text within the long range parses, and
        /// anything larger or unreadable returns 0.
        /// </summary>
        public static long GetLong(String num)
        {
            try
            {
                return Int64.Parse(num.Trim());
            }
            catch (Exception e)
            {
                return 0;
            }
        }

        /// <summary>
        /// Repeated subtraction of 10 leaves the last decimal digit of a non-negative h, so 47
        /// becomes 7. A negative h skips the loop and comes back unchanged, and the loop runs h /
        /// 10 times.
        /// </summary>
        public static int demhieuso(int h)
        {
            while (h >= 10)
            {
                h = h - 10;
            }
            return h;
        }

        /// <summary>
        /// Counts how many tens fit into N. For non-negative N that is the integer quotient N / 10,
        /// not only the tens digit: 47 gives 4 and 1234 gives 123. A negative N gives 0.
        /// </summary>
        public static int demhangchuc(int N)
        {
            int count = 0;
            for (; N >= 10; N -= 10)
            {
                count++;
            }
            return count;
        }

        /// <summary>
        /// Null and empty strings come back as they are. Otherwise only the first character is
        /// upper-cased, under the current culture, and the rest is kept, so "hello world" becomes
        /// "Hello world".
        /// </summary>
        public static string CapitalizeFirstLetter(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }
            if (s.Length == 1)
            {
                return s.ToUpper();
            }

            return s.Remove(1).ToUpper() + s.Substring(1);
        }

        public static string ConvertLongtoString(long number)
        {
            string moneyS = string.Empty + number;
            int count = 0;
            while (true)
            {
                count++;
                // Each inserted comma shifts later positions by one, hence the count - 1 term.
                // 1234567 gets commas before positions 4 and then 1, giving 1,234,567.
                // A negative number keeps its minus sign ahead of the first comma, so -123456
                // becomes -123,456.
                if ((moneyS.Length - (3 * count) - (count - 1)) < (number < 0 ? 2 : 1))
                {
                    break;
                }
                moneyS = moneyS.Insert(moneyS.Length - 3 * count - (count - 1), ",");
            }
            return moneyS;
        }

        /// <summary>
        /// Same grouping loop as ConvertLongtoString, but it inserts dots and has no minus-sign
        /// handling. For "1234567" the first pass inserts at 7 - 3 - 0 = 4, giving "1234.567", and
        /// the second at 8 - 6 - 1 = 1, giving "1.234.567". The third test, 9 - 9 - 2 = -2, stops
        /// the loop. Strings of three or fewer characters return unchanged.
        /// </summary>
        public static string ConvertToMoneyString(string str)
        {
            int count = 0;
            while (true)
            {
                count++;
                if ((str.Length - (3 * count) - (count - 1)) < 1)
                {
                    break;
                }
                str = str.Insert(str.Length - 3 * count - (count - 1), ".");
            }
            return str;
        }

        /// <summary>
        /// Gives each of totalChances outcomes the weight 1 / totalChances and lets RollChance pick
        /// an index; with 4 the weights are 0.25 each. A totalChances of 0 builds an empty array,
        /// so RollChance returns -1.
        /// </summary>
        public static int RollEqualChance(int totalChances)
        {
            float total = 1f / totalChances;
            float[] chances = new float[totalChances];
            for (int i = 0; i < chances.Length; i++)
            {
                chances[i] = total;
            }
            return Utils.RollChance(chances);
        }

        /// <summary>
        /// The weights need not sum to 1: a number is drawn between 0.001 and their total, and the
        /// first index whose running sum reaches it wins. With weights 0.2, 0.5 and 0.3 and a draw
        /// of 0.6, the running sums are 0.2 and then 0.7, so index 1 is returned.
        /// </summary>
        public static int RollChance(params float[] chances)
        {
            float currentChance = 0f;
            float random = UnityEngine.Random.Range(0.001f, chances.Sum());
            for (int i = 0; i < chances.Length; i++)
            {
                currentChance += chances[i];
                if (random <= currentChance)
                {
                    return i;
                }
            }

            // Reached only when no running sum reaches the draw, as with an empty array.
            return -1;
        }


        /// <summary>
        /// Same pattern as IsInt for float. Parsing follows the current culture, so whether "1.5"
        /// or "1,5" is accepted depends on the device locale.
        /// </summary>
        public static bool IsFloat(String f)
        {
            try
            {
                float rs = float.Parse(f.Trim());
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns 0 whenever parsing fails, under the same culture rules as IsFloat.
        /// </summary>
        public static float GetFloat(String f)
        {
            try
            {
                return float.Parse(f.Trim());
            }
            catch (Exception e)
            {
                return 0;
            }
        }

        /// <summary>
        /// Double counterpart of IsFloat, with the same current-culture parsing.
        /// </summary>
        public static bool IsDouble(String d)
        {
            try
            {
                double rs = double.Parse(d.Trim());
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Double counterpart of GetFloat, returning 0 on any parse failure.
        /// </summary>
        public static double GetDouble(String d)
        {
            try
            {
                return double.Parse(d.Trim());
            }
            catch (Exception e)
            {
                return 0;
            }
        }

        /// <summary>
        /// Unlike SetParent, this needs both objects to be non-null. Assigning transform.parent
        /// keeps the child's world position, as SetParent(parent, true) does.
        /// </summary>
        public static void Parent(GameObject objParent, GameObject objChild)
        {
            objChild.transform.parent = objParent.transform;
        }

        /// <summary>
        /// Scales the font by half the ratio of screen width to 800 and truncates to an int. A
        /// 1600-pixel-wide screen gives 1600 / 800 / 2 = 1 and leaves the size unchanged, while an
        /// 800-pixel screen halves it. The current size is multiplied, so each further call scales
        /// it again.
        /// </summary>
        public static void SetReSizeFont(GUIText guiText)
        {
            float widthScreen = Screen.width;
            float heightScreen = Screen.height;
            float f_ratio = widthScreen / 800;
            int fontSize = guiText.fontSize;
            fontSize = (int)(fontSize * (f_ratio / 2));
            guiText.fontSize = fontSize;
        }

        /// <summary>
        /// Tạo đối tượng từ Instantiate
        /// </summary>
        /// <param name="objInPrefabl">Biến chứa object để Instantiate</param>
        /// <param name="posX">Vị trí muốn Instantiate</param>
        /// <param name="posY">Vị trí muốn Instantiate</param>
        /// <returns>GameObject</returns>
        public static GameObject CreateObjectFromPrefab(GameObject objInPrefabl, float posX, float posY)
        {
            // Spawns at posX, posY with z fixed at 0 and no rotation, and returns the new
            // instance.
            GameObject objDes = Instantiate(objInPrefabl, new Vector3(posX, posY, 0), Quaternion.identity);
            return objDes;
        }

        /// <summary>
        /// Tạo đối tượng từ Resources folder
        /// </summary>
        /// <param name="path">Đường dẫn từ thư mục Resources đến file cần Instantiate</param>
        /// <param name="pos">Vị trí muốn Instantiate</param>
        /// <returns></returns>
        public static GameObject CreateObjectFromResource(string path, Vector3 pos)
        {
            // Resources.Load returns null when the path has no asset, which makes Instantiate
            // throw; an asset that is not a GameObject makes the cast throw instead. Only the
            // position is set after spawning, so the prefab's own rotation is kept.
            var item = (GameObject)Instantiate(Resources.Load(path));
            item.transform.position = pos;
            return item;
        }

        /// <summary>
        /// Scales a width laid out for an 800-pixel-wide screen to the current width: at 1280
        /// pixels the ratio is 1.6, so 100 becomes 160.
        /// </summary>
        public static float ResizeWidth(float width)
        {
            float widthScreen = Screen.width;
            float f_ratio = widthScreen / 800;
            float widthResize = f_ratio * width;
            return widthResize;
        }

        /// <summary>
        /// Height counterpart against a 480-pixel reference: at 720 pixels the ratio is 1.5, so 100
        /// becomes 150. Width and height scale independently, so shapes stretch when the screen's
        /// aspect differs from 800 by 480.
        /// </summary>
        public static float ResizeHeight(float height)
        {
            float heightScreen = Screen.height;
            float f_ratio = heightScreen / 480;
            float heightResize = f_ratio * height;
            return heightResize;
        }

        /// <summary>
        /// Returns the parsed value itself, not whether parsing worked. "true" in any letter case
        /// gives true, while "false", null and unparseable text all give false.
        /// </summary>
        public static bool IsBool(String data)
        {
            try
            {
                return Boolean.Parse(data.Trim());
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Requires a local part of word characters and the listed symbols, optionally
        /// dot-separated, then "@". After it must come either dotted domain labels ending in a 2 to
        /// 4 letter suffix, or four dotted groups of 1 to 3 digits. A new Regex is built on each
        /// call, and a null email makes Match throw.
        /// </summary>
        public static bool IsValidEmail(string email)
        {
            Regex rx = new Regex(
                @"^[\w!#$%&'*+\-/=?\^_`{|}~]+(\.[\w!#$%&'*+\-/=?\^_`{|}~]+)*@((([\-\w]+\.)+[a-zA-Z]{2,4})|(([0-9]{1,3}\.){3}[0-9]{1,3}))$");
            Match m = rx.Match(email);
            return m.Success;
        }

        /// <summary>
        /// Check online
        /// </summary>
        /// <returns></returns>
        public static bool IsConnection()
        {
            // Treats the network as available only if a stream to a remote page can be opened; any
            // exception, including name-lookup or timeout failures, returns false. The request is
            // synchronous, so the calling thread waits until it completes or fails.
            try
            {
                using (WebClient webClient = new WebClient())
                {
                    using (webClient.OpenRead("http://www.google.com"))
                        return true;
                }
            }
            catch
            {
                return false;
            }
        }

        public static string ConvertMoney(int gold)
        {
            string cash = string.Empty + gold;
            // 10000 and up prints in K, 1000000 and up in M; 15000 prints as 15 K.
            if (gold >= 10000 && gold < 1000000)
            {
                // Float division keeps a fraction, printed with float's default formatting, so
                // 15500 gives "15.5 K". Values below 10000, negatives included, stay as plain
                // digits.
                float convert = gold / 1000f;
                cash = convert + " K";
            }
            else if (gold >= 1000000)
            {
                float convert = gold / 1000000f;
                cash = convert + " M";
            }
            return cash;
        }

        /// <summary>
        /// Divides by the largest power of 1000 not above the value and appends K, M or B with one
        /// decimal, so 1500 gives "1.5K" and 2500000 gives "2.5M". Values under 1000, negatives
        /// included, are instead floored to a whole number, so 999.9 gives "999". The "F1" format
        /// uses the current culture's decimal separator.
        /// </summary>
        public static string GetCompactNumber(float rawNumber)
        {
            string suffix = string.Empty;
            float shortNumber;
            if (rawNumber < 1000)
            {
                shortNumber = rawNumber;
            }
            else if (rawNumber < 1000 * 1000)
            {
                shortNumber = rawNumber / 1000;
                suffix = "K";
            }
            else if (rawNumber < 1000 * 1000 * 1000)
            {
                shortNumber = rawNumber / 1000000;
                suffix = "M";
            }
            else
            {
                shortNumber = rawNumber / 1000000000;
                suffix = "B";
            }

            if (suffix.Length > 0)
                return shortNumber.ToString("F1") + suffix;
            else
                return Mathf.FloorToInt(shortNumber).ToString();
        }

        /// <summary>
        /// Returns the direction from fromPos to targetPos in degrees, counter-clockwise from +x
        /// within -180 to 180, so a target straight above gives 90. Unlike the other angle helpers
        /// it takes positions rather than transforms, measures from +x, and neither negates nor
        /// wraps the result.
        /// </summary>
        public static float Get2DRotationToward(Vector3 targetPos, Vector3 fromPos)
        {
            float dirX = targetPos.x - fromPos.x;
            float dirY = targetPos.y - fromPos.y;
            float angle = Mathf.Atan2(dirY, dirX);
            return Mathf.Rad2Deg * angle;
        }

        public static string RandomName()
        {
            string strFirstName =
                "Jacob Ethan Michael Jayden William Alexander Noah Daniel Aiden Anthony Joshua Mason Christopher Andrew David Matthew Logan Elijah James Joseph Gabriel Benjamin Ryan Samuel Jackson John Nathan Jonathan Christian Liam Dylan Landon Caleb Tyler Lucas Evan Gavin Nicholas Isaac Brayden Luke Angel Brandon Jack Isaiah Jordan Owen Carter Connor Justin Jose Jeremiah Julian Robert Aaron Adrian Wyatt Kevin Hunter Cameron Zachary Thomas Charles Austin Eli Chase Henry Sebastian Jason Levi Xavier Ian Colton Dominic Juan Cooper Josiah Luis Ayden Carson Adam Nathaniel Brody Tristan Diego Parker Blake Oliver Cole Carlos Jaden Jesus Alex Aidan Eric Hayden Bryan Max Jaxon Brian Bentley Alejandro Sean Nolan Riley Kaden Kyle Micah Vincent Antonio Colin Bryce Miguel Giovanni Timothy Jake Kaleb Steven Caden Bryson Damian Grayson Kayden Jesse Brady Ashton Richard Victor Patrick Marcus Preston Joel Santiago Maxwell Ryder Edward Miles Hudson Asher Devin Elias Jeremy Ivan Jonah Easton Jace Oscar Collin Peyton Leonardo Cayden Gage Eduardo Emmanuel Grant Alan Conner Cody Wesley Kenneth Mark Nicolas Malachi George Seth Kaiden Trevor Jorge Derek Jude Braxton Jaxson Sawyer Jaiden Omar Tanner Travis Paul Camden Maddox Andres Cristian Rylan Josue Roman Bradley Axel Fernando Garrett Javier Damien Peter Leo Abraham Ricardo Francisco Lincoln Erick Drake Shane Cesar Stephen Jaylen Tucker Kai Landen Braden Mario Edwin Avery Manuel Trenton Ezekiel Kingston Calvin Edgar Johnathan Donovan Alexis Israel Mateo Silas Jeffrey Weston Raymond Hector Spencer Andre Brendan Zion Griffin Lukas Maximus Harrison Andy Braylon Tyson Shawn Sergio Zane Emiliano Jared Ezra Charlie Keegan Chance Drew Troy Greyson Corbin Simon Clayton Myles Xander Dante Erik Rafael Martin Dominick Dalton Cash Skyler Theodore Marco Caiden Johnny Ty Gregory Kyler Roberto Brennan Luca Emmett Kameron Declan Quinn Jameson Amir Bennett Colby Pedro Emanuel Malik Graham Dean Jasper Everett Aden Dawson Angelo Reid Abel Dakota Zander Paxton Ruben Judah Jayce Jakob Finn Elliot Frank Lane Fabian Dillon Brock Derrick Emilio Joaquin Marcos Ryker Anderson Grady Devon Elliott Holden Amari Dallas Corey Danny Cruz Lorenzo Allen Trey Leland Armando Rowan Taylor Cade Colt Felix Adan Jayson Tristen Julius Raul Braydon Zayden Julio Nehemiah Darius Ronald Louis Trent Keith Payton Enrique Jax Randy Scott Desmond Gerardo Jett Dustin Phillip Beckett Ali Romeo Kellen Cohen Pablo Ismael Jaime Brycen Larry Kellan Keaton Gunner Braylen Brayan Landyn Walter Jimmy Marshall Beau Saul Donald Esteban Karson Reed Phoenix Brenden Tony Kade Jamari Jerry Mitchell Colten Arthur Brett Dennis Rocco Jalen Tate Chris Quentin Titus Casey Brooks Izaiah Mathew King Philip Zackary Darren Russell Gael Albert Braeden Dane Gustavo Kolton Cullen Jay Rodrigo Alberto Leon Alec Damon Arturo Waylon Milo Davis Walker Moises Kobe Curtis Matteo August Mauricio Marvin Emerson Maximilian Reece Orlando River Bryant Issac Yahir Uriel Hugo Mohamed Enzo Karter Lance Porter Maurice Leonel Zachariah Ricky Joe Johan Nikolas Dexter Jonas Justice Knox Lawrence Salvador Alfredo Gideon Maximiliano Nickolas Talon Byron Orion Solomon Braiden Alijah Kristopher Rhys Gary Jacoby Davion Jamarion Pierce Sam Cason Noel Ramon Kason Mekhi Shaun Warren Douglas Ernesto Ibrahim Armani Cyrus Quinton Isaias Reese Jaydon Ryland Terry Frederick Chandler Jamison Deandre Dorian Khalil Ari Franklin Maverick Amare Muhammad Ronan London Eddie Moses Roger Aldo Nasir Demetrius Adriel Brodie Kelvin Morgan Tobias Ahmad Keagan Prince Trace Alvin Giovani Kendrick Malcolm Skylar Conor Camron Abram Jonathon Bruce Noe Quincy Rohan Ahmed Nathanael Barrett Remington Kamari Kristian Kieran Finnegan Boston Xzavier Chad Guillermo Uriah Archer Rodney Gunnar Micheal Ulises Bobby Aaden Kamden Roy Kane Kasen Julien Ezequiel Lucian Atticus Javon Melvin Jeffery Terrance Nelson Aarav Carl Malakai Jadon Triston Harley Jon Kian Alonzo Cory Marc Moshe Gianni Kole Dayton Jermaine Asa Wilson Felipe Kale Terrence Nico Dominik Tommy Kendall Cristopher Isiah Finley Tristin Cannon Mohammed Wade Kash Marlon Ariel Madden Rhett Jase Layne Memphis Allan Jamal Nash Jessie Joey Reginald Giovanny Lawson Zaiden Ace Korbin Rashad Will Urijah Billy Aron Brennen Branden Leonard Rene Kenny Tomas Willie Darian Kody Brendon Aydan Alonso Blaine Arjun Raiden Layton Marquis Sincere Terrell Channing Chace Iker Mohammad Jordyn Messiah Omari Santino Sullivan Brent Raphael Deshawn Elisha Harry Luciano Jefferson Jaylin Ray Yandel Aydin Craig Tristian Zechariah Bently Francis Toby Tripp Kylan Semaj Alessandro Alexzander Lee Ronnie Gerald Dwayne Jadiel Javion Markus Kolby Neil Stanley Makai Davin Teagan Cale Harper Callen Ben Kaeden Clark Jamie Damarion Davian Deacon Jairo Kareem Damion Jamir Aidyn Lamar Duncan Matias Rex Jaeden Jasiah Jorden Vicente Aryan Case Tyrone Yusuf Gavyn Lewis Rogelio Zayne Giancarlo Osvaldo Rolando Camren Luka Rylee Cedric Jensen Soren Darwin Draven Maxim Ellis Nikolai Bradyn Mathias Zackery Zavier Emery Brantley Rudy Trevon Alfonso Beckham Darrell Harold Jerome Daxton Royce Jaylon Rory Rodolfo Tatum Bruno Sterling Gauge Van Hamza Ayaan Rayan Zachery Keenan Jagger Heath Jovani Killian Dax Junior Misael Roland Ramiro Vance Alvaro Bode Conrad Eugene Augustus Carmelo Adrien Kamron Gilberto Johnathon Kolten Wayne Zain Quintin Steve Tyrell Niko Antoine Hassan Jean Coleman Elian Frankie Valentin Adonis Jamar Jaxton Kymani Bronson Clay Freddy Jeramiah Kayson Hank Abdiel Efrain Leandro Yosef Aditya Ean Konnor Sage Samir Todd Lyric Deven Derick Jovanni Valentino Demarcus Ishaan Konner Kyson Deangelo Matthias Maximo Sidney Benson Dilan Gilbert Kyron Xavi Bo Sylas Fisher Marcel Franco Jaron Alden Agustin Bentlee Malaki Westin Cael Jerimiah Randall Blaze Branson Brogan Callum Dominique Justus Krish Rey Marcelo Ronin Odin Camryn Jair Izayah Brice Jabari Mayson Isai Tyree Mike Samson Stefan Devan Emmitt Fletcher Jaidyn Remy Casen Houston Santos Seamus Jedidiah Major Vincenzo Gaige Winston Aedan Deon Jaycob Kamryn Quinten Darnell Jaxen Deegan Landry Humberto Jadyn Salvatore Aarush Edison Kadyn Abdullah Alfred Ameer Carsen Jaydin Lionel Howard Davon Eden Trystan Zaire Johann Antwan Bodhi Jayvion Marley Theo Bridger Donte Lennon Irvin Yael Jencarlos Arnav Devyn Ernest Ignacio Leighton Leonidas Octavio Rayden Hezekiah Ross Hayes Lennox Nigel Vaughn Anders Keon Dario Leroy Cortez Darryl Jakobe Koen Darien Haiden Legend Tyrese Zaid Dangelo Maxx Pierre Camdyn Chaim Damari Sonny Antony Blaise Cain Pranav Roderick Yadiel Eliot Hugh Broderick Lathan Makhi Ronaldo Ralph Zack Kael Keyon Kingsley Talan Yair Demarion Gibson Reagan Cristofer Daylen Jordon Dashawn Masen Clarence Dillan Kadin Rowen Thaddeus Yousef Clinton Sheldon Slade Joziah Keshawn Menachem Bailey Camilo Destin Jaquan Jaydan Crew";
            string strLastName =
                "Smith Johnson Williams Jones Brown Davis Miller Wilson Moore Taylor Anderson Thomas Jackson White Harris Martin Thompson Garcia Martinez Robinson Clark Rodriguez Lewis Lee Walker Hall Allen Young Hernandez King Wright Lopez Hill Scott Green Adams Baker Gonzalez Nelson Carter Mitchell Perez Roberts Turner Phillips Campbell Parker Evans Edwards Collins Stewart Sanchez Morris Rogers Reed Cook Morgan Bell Murphy Bailey Rivera Cooper Richardson Cox Howard Ward Torres Peterson Gray Ramirez James Watson Brooks Kelly Sanders Price Bennett Wood Barnes Ross Henderson Coleman Jenkins Perry Powell Long Patterson Hughes Flores Washington Butler Simmons Foster Gonzales Bryant Alexander Russell Griffin Diaz Hayes Myers Ford Hamilton Graham Sullivan Wallace Woods Cole West Jordan Owens Reynolds Fisher Ellis Harrison Gibson Mcdonald Cruz Marshall Ortiz Gomez Murray Freeman Wells Webb Simpson Stevens Tucker Porter Hunter Hicks Crawford Henry Boyd Mason Morales Kennedy Warren Dixon Ramos Reyes Burns Gordon Shaw Holmes Rice Robertson Hunt Black Daniels Palmer Mills Nichols Grant Knight Ferguson Rose Stone Hawkins Dunn Perkins Hudson Spencer Gardner Stephens Payne Pierce Berry Matthews Arnold Wagner Willis Ray Watkins Olson Carroll Duncan Snyder Hart Cunningham Bradley Lane Andrews Ruiz Harper Fox Riley Armstrong Carpenter Weaver Greene Lawrence Elliott Chavez Sims Austin Peters Kelley Franklin Lawson Fields Gutierrez Ryan Schmidt Carr Vasquez Castillo Wheeler Chapman Oliver Montgomery Richards Williamson Johnston Banks Meyer Bishop Mccoy Howell Alvarez Morrison Hansen Fernandez Garza Harvey Little Burton Stanley Nguyen George Jacobs Reid Kim Fuller Lynch Dean Gilbert Garrett Romero Welch Larson Frazier Burke Hanson Day Mendoza Moreno Bowman Medina Fowler Brewer Hoffman Carlson Silva Pearson Holland Douglas Fleming Jensen Vargas Byrd Davidson Hopkins May Terry Herrera Wade Soto Walters Curtis Neal Caldwell Lowe Jennings Barnett Graves Jimenez Horton Shelton Barrett Castro Sutton Gregory Mckinney Lucas Miles Craig Rodriquez Chambers Holt Lambert Fletcher Watts Bates Hale Rhodes Pena Beck Newman Haynes Mcdaniel Mendez Bush Vaughn Parks Dawson Santiago Norris Hardy Love Steele Curry Powers Schultz Barker Guzman Page Munoz Ball Keller Chandler Weber Leonard Walsh Lyons Ramsey Wolfe Schneider Mullins Benson Sharp Bowen Daniel Barber Cummings Hines Baldwin Griffith Valdez Hubbard Salazar Reeves Warner Stevenson Burgess Santos Tate Cross Garner Mann Mack Moss Thornton Dennis Mcgee Farmer Delgado Aguilar Vega Glover Manning Cohen Harmon Rodgers Robbins Newton Todd Blair Higgins Ingram Reese Cannon Strickland Townsend Potter Goodwin Walton Rowe Hampton Ortega Patton Swanson Joseph Francis Goodman Maldonado Yates Becker Erickson Hodges Rios Conner Adkins Webster Norman Malone Hammond Flowers Cobb Moody Quinn Blake Maxwell Pope Floyd Osborne Paul Mccarthy Guerrero Lindsey Estrada Sandoval Gibbs Tyler Gross Fitzgerald Stokes Doyle Sherman Saunders Wise Colon Gill Alvarado Greer Padilla Simon Waters Nunez Ballard Schwartz Mcbride Houston Christensen Klein Pratt Briggs Parsons Mclaughlin Zimmerman French Buchanan Moran Copeland Roy Pittman Brady Mccormick Holloway Brock Poole Frank Logan Owen Bass Marsh Drake Wong Jefferson Park Morton Abbott Sparks Patrick Norton Huff Clayton Massey Lloyd Figueroa Carson Bowers Roberson Barton Tran Lamb Harrington Casey Boone Cortez Clarke Mathis Singleton Wilkins Cain Bryan Underwood Hogan Mckenzie Collier Luna Phelps Mcguire Allison Bridges Wilkerson Nash Summers Atkins Wilcox Pitts Conley Marquez Burnett Richard Cochran Chase Davenport Hood Gates Clay Ayala Sawyer Roman Vazquez Dickerson Hodge Acosta Flynn Espinoza Nicholson Monroe Wolf Morrow Kirk Randall Anthony Whitaker Skinner Ware Molina Kirby Huffman Bradford Charles Gilmore Dominguez Bruce Lang Combs Kramer Heath Hancock Gallagher Gaines Shaffer Short Wiggins Mathews Mcclain Fischer Wall Small Melton Hensley Bond Dyer Cameron Grimes Contreras Christian Wyatt Baxter Snow Mosley Shepherd Larsen Hoover Beasley Glenn Petersen Whitehead Meyers Keith Garrison Vincent Shields Horn Savage Olsen Schroeder Hartman Woodard Mueller Kemp Deleon Booth Patel Calhoun Wiley Eaton Cline Navarro Harrell Lester Humphrey Parrish Duran Hutchinson Hess Dorsey Bullock Robles Beard Dalton Avila Vance Rich Blackwell York Johns Blankenship Trevino Salinas Campos Pruitt Moses Callahan Golden Montoya Hardin Guerra Mcdowell Carey Stafford Gallegos Henson Wilkinson Booker Merritt Miranda Atkinson Orr Decker Hobbs Preston Tanner Knox Pacheco Stephenson Glass Rojas Serrano Marks Hickman English Sweeney Strong Prince Mcclure Conway Walter Roth Maynard Farrell Lowery Hurst Nixon Weiss Trujillo Ellison Sloan Juarez Winters Mclean Randolph Leon Boyer Villarreal Mccall Gentry Carrillo Kent Ayers Lara Shannon Sexton Pace Hull Leblanc Browning Velasquez Leach Chang House Sellers Herring Noble Foley Bartlett Mercado Landry Durham Walls Barr Mckee Bauer Rivers Everett Bradshaw Pugh Velez Rush Estes Dodson Morse Sheppard Weeks Camacho Bean Barron Livingston Middleton Spears Branch Blevins Chen Kerr Mcconnell Hatfield Harding Ashley Solis Herman Frost Giles Blackburn William Pennington Woodward Finley Mcintosh Koch Best Solomon Mccullough Dudley Nolan Blanchard Rivas Brennan Mejia Kane Benton Joyce Buckley Haley Valentine Maddox Russo Mcknight Buck Moon Mcmillan Crosby Berg Dotson Mays Roach Church Chan Richmond Meadows Faulkner Knapp Kline Barry Ochoa Jacobson Gay Avery Hendricks Horne Shepard Hebert Cherry Cardenas Mcintyre Whitney Waller Holman Donaldson Cantu Terrell Morin Gillespie Fuentes Tillman Sanford Bentley Peck Key Salas Rollins Gamble Dickson Battle Santana Cabrera Cervantes Howe Hinton Hurley Spence Zamora Yang Mcneil Suarez Case Petty Gould Mcfarland Sampson Carver Bray Rosario Macdonald Stout Hester Melendez Dillon Farley Hopper Galloway Potts Bernard Joyner Stein Aguirre Osborn Mercer Bender Franco Rowland Sykes Benjamin Travis Pickett Crane Sears Mayo Dunlap Hayden Wilder Mckay Coffey Mccarty Ewing Cooley Vaughan Bonner Cotton Holder Stark Ferrell Cantrell Fulton Lynn Lott Calderon Rosa Pollard Hooper Burch Mullen Fry Riddle Levy David Duke Guy Michael Britt Frederick Daugherty Berger Dillard Alston Jarvis Frye Riggs Chaney Odom Duffy Fitzpatrick Valenzuela Merrill Mayer Alford Mcpherson Acevedo Donovan Barrera Albert Cote Reilly Compton Raymond Mooney Mcgowan Craft Cleveland Clemons Wynn Nielsen Baird Stanton Snider Rosales Bright Witt Stuart Hays Holden Rutledge Kinney Clements Castaneda Slater Hahn Emerson Conrad Burks Delaney Pate Lancaster Sweet Justice Tyson Sharpe Whitfield Talley Macias Irwin Burris Ratliff Mccray Madden Kaufman Beach Goff Cash Bolton Mcfadden Levine Good Byers Kirkland Kidd Workman Carney Dale Mcleod Holcomb England Finch Head Burt Hendrix Sosa Haney Franks Sargent Nieves Downs Rasmussen Bird Hewitt Lindsay Delacruz Vinson Dejesus Hyde Forbes Gilliam Guthrie Wooten Huber Barlow Boyle Mcmahon Buckner Rocha Puckett Langley Knowles Cooke Velazquez Whitley Noel Vang";
            // Both lists are split on single spaces on every call, so entries must be separated by
            // exactly one space, or empty names can be picked.
            string[] firstNames = strFirstName.Split(' ');
            string[] lastNames = strLastName.Split(' ');
            // The int Range excludes its upper bound, so Length lets the last name in each list be
            // picked.
            return firstNames[UnityEngine.Random.Range(0, firstNames.Length)] + " " + lastNames[UnityEngine.Random.Range(0, lastNames.Length)];
        }
    }
}
