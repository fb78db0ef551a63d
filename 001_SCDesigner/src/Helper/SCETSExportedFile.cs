/*
 * Parses a tab-separated group-address export into a TreeNode hierarchy and a flat list of
 * "address:name" strings. The hierarchy has main groups at the root, middle groups below them and
 * sub groups as leaves, with image indices 0, 1 and 2 marking those levels. The layout is chosen
 * per row by column count: three or four columns, a fallback for exports whose first line starts
 * with "Übergeordnet\tGruppenadressen" when the four-column parse throws, and a second pass over
 * six-column rows if the first pass collected no addresses. act_main and act_middle track the most
 * recently added parents, so in the three-, four- and six-column layouts child rows must follow
 * their parent row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace SCDesigner.Helper
{
    public class SCETSExportedFile
    {
        /// <summary>
        /// Returns a two-element list that callers must cast: index 0 is the unnamed root TreeNode
        /// and index 1 is the List&lt;String&gt; of addresses.
        /// </summary>
        public static List<Object> ReadFile(String filename)
        {

            TreeNode root = new TreeNode();

            List<String> ga_list = new List<string>();

            root.Nodes.Clear();
            string contents = "";
            // The whole file is read at once and decoded with Encoding.Default, the system ANSI
            // code page.
            using (FileStream fs = File.OpenRead(filename))
            {
                byte[] content = new byte[fs.Length];
                fs.Read(content, 0, content.Length);
                contents = Encoding.Default.GetString(content);
            }

            // Only '\n' splits lines; a trailing '\r' is stripped per column below, so both LF and
            // CRLF files parse.
            String[] lines = contents.Split(new char[] { '\n' });
            int act_main = -1;
            int act_middle = -1;
      

            //sometimes its just a tab delimiter (old OPC server exported file?)
            int offset = 0;
            // The first line is skipped only when it contains both "Main" and "Address"; any other
            // header row goes through the column logic.
            if (lines.Length > 0 && lines[0].Contains("Main") && lines[0].Contains("Address"))
            {
                offset = 1; //first line contains a little bit more stuff 
            }

            for (int i = offset; i < lines.Length; i++)
            {
                String[] cols = lines[i].Split(new char[] { '\t' });
                for (int k = 0; k < cols.Length; k++)
                {
                    cols[k] = cols[k].Replace("\t", "");
                    cols[k] = cols[k].Replace("\r", "");
                    cols[k] = cols[k].Trim();
                }

                // Three columns hold main name, sub name and address. Names must be longer than
                // one character to count, so a single-character name is treated as empty. An
                // address without '/' makes Substring throw, and nothing in this branch catches
                // that.
                if (cols.Length == 3)
                {
                    cols[2] = cols[2].Replace("\"", "");

                    if (cols[0].Length > 1)
                    {
                        cols[0] = cols[0].Replace("\"", "");
                        // The node text is the address before the first '/' plus the name: "1/-/-"
                        // with "Lighting" gives "1 Lighting".
                        root.Nodes.Add(new TreeNode(cols[2].Substring(0, cols[2].IndexOf("/")) + " " + cols[0], 0, 0));
                        act_main++;
                        // This layout has no middle level, so sub rows attach directly under the
                        // current main node.
                        act_middle = -1;
                    }
                    else if (cols[1].Length > 1)
                    {
                        cols[1] = cols[1].Replace("\"", "");
                        // The text is the part after the last '/': "1/0/5" with "Kitchen" gives "5
                        // Kitchen", and "1/0/5:Kitchen" is recorded. A sub row before any main row
                        // indexes -1 and throws.
                        root.Nodes[act_main].Nodes.Add(new TreeNode(cols[2].Substring(cols[2].LastIndexOf("/") + 1) + " " + cols[1], 2, 2));
                        act_middle++;

                        ga_list.Add(cols[2] + ":" + cols[1]);
                    }
                }
                else if (cols.Length == 4)
                {
                    // Four columns hold main, middle and sub names, with the address in column 3.
                    // Exceptions here go to the catch below.
                    cols[3] = cols[3].Replace("\"", "");
                    try
                    {
                        if (cols[0].Length > 1)
                        {
                            cols[0] = cols[0].Replace("\"", "");
                            root.Nodes.Add(new TreeNode(cols[3].Substring(0, cols[3].IndexOf("/")) + " " + cols[0], 0, 0));
                            act_main++;
                            act_middle = -1;
                        }
                        else if (cols[1].Length > 1)
                        {
                            cols[1] = cols[1].Replace("\"", "");
                            // The middle node text is the part between the first and last '/':
                            // "1/2/3" gives "2".
                            root.Nodes[act_main].Nodes.Add(new TreeNode(cols[3].Substring(cols[3].IndexOf("/") + 1, cols[3].LastIndexOf("/") - cols[3].IndexOf("/") - 1) + " " + cols[1], 1, 1));
                            act_middle++;
                        }
                        else if (cols[2].Length > 1)
                        {
                            cols[2] = cols[2].Replace("\"", "");
                            root.Nodes[act_main].Nodes[act_middle].Nodes.Add(new TreeNode(cols[3].Substring(cols[3].LastIndexOf("/") + 1) + " " + cols[2], 2, 2));

                            ga_list.Add(cols[3] + ":" + cols[2]);
                        }
                    }
                    catch (Exception e)
                    {
                        // The fallback applies only when the first line starts with this header;
                        // otherwise the exception leaves ReadFile.
                        if (lines[0].StartsWith("\"Übergeordnet\tGruppenadressen"))
                        {
                            // Here column 0 holds "address name", e.g. "1/2/3 Light". The address
                            // is cut at the first space (the whole column when it has none) into column 1
                            // and then removed from column 0, leaving "Light". It needs two '/' or groups[2] throws.
                            if (cols[0].IndexOf("/") > -1)
                            {
                                cols[1] = cols[0].IndexOf(" ") > -1 ? cols[0].Substring(0, cols[0].IndexOf(" ")) : cols[0];
                            }
                            cols[3] = cols[3].Replace("\"", "");
                            cols[2] = cols[2].Replace("\"", "");
                            cols[1] = cols[1].Replace("\"", "");
                            cols[0] = cols[0].Replace("\"", "").Replace(cols[1], "").Replace("\t", "").Trim();

                            String[] groups = cols[1].Split(new char[] { '/' });
                            String Main = groups[0];
                            String Middle = groups[1];
                            String Sub = groups[2];

                            // Here parents are found by text instead of by row order, so rows may
                            // arrive in any order and reuse existing nodes. Main and middle nodes
                            // get bare numbers such as "1" and "2" as their text.
                            if (!ContainsNode(root.Nodes, Main))
                            {

                                root.Nodes.Add(new TreeNode(Main, 0, 0));
                                act_main = root.Nodes.Count - 1;
                            }
                            else
                            {
                                act_main = NodeIndex(root.Nodes, Main);
                            }

                            if (!ContainsNode(root.Nodes[act_main].Nodes, Middle))
                            {
                                root.Nodes[act_main].Nodes.Add(new TreeNode(Middle, 1, 1));
                                act_middle = root.Nodes[act_main].Nodes.Count - 1;
                            } 
                            else
                            {
                                act_middle = NodeIndex(root.Nodes[act_main].Nodes, Middle);
                            }

                            // A row left with no name after the address is removed only ensures
                            // its main and middle nodes exist, and records no address.
                            if (!(cols[0].Length == 0))
                            {
                                root.Nodes[act_main].Nodes[act_middle].Nodes.Add(new TreeNode(cols[1].Substring(cols[1].LastIndexOf("/") + 1) + " " + cols[0], 2, 2));

                                ga_list.Add(cols[1] + ":" + cols[0]);
                            }
                        }
                        else
                        {
                            throw e;
                        }
                    }
                }
            }

            //must be old KNX-GA ETS3 exported file
            if (ga_list.Count == 0)
            {
                foreach (String l in lines)
                {
                    String[] cols = l.Split(new char[] { '\t' });
                    for (int k = 0; k < cols.Length; k++)
                    {
                        cols[k] = cols[k].Replace("\t", "");
                        cols[k] = cols[k].Replace("\r", "");
                        cols[k] = cols[k].Replace("\"", "");
                        cols[k] = cols[k].Trim();
                    }

                    // Columns 0 to 2 are names and columns 3 to 5 the address parts. Unlike the
                    // first pass, a one-character name counts here.
                    if (cols.Length == 6)
                    {
                        if (cols[0].Length > 0)
                        {
                            root.Nodes.Add(new TreeNode(cols[3] + " " + cols[0], 0, 0));
                            act_main++;
                            act_middle = -1;
                        }
                        else if (cols[1].Length > 0)
                        {
                            // Middle nodes in this layout use image 2, not 1.
                            root.Nodes[act_main].Nodes.Add(new TreeNode(cols[4] + " " + cols[1], 2, 2));
                            act_middle++;
                        }
                        else if (cols[2].Length > 0)
                        {
                            root.Nodes[act_main].Nodes[act_middle].Nodes.Add(new TreeNode(cols[5] + " " + cols[2], 2, 2));

                            // The address is rebuilt from its three parts: 1, 2, 3 and "Name" give
                            // "1/2/3:Name".
                            ga_list.Add(cols[3] + "/" + cols[4] + "/" + cols[5] + ":" + cols[2]);
                        }
                    }

                }
            }

            List<Object> return_val = new List<object>();
            return_val.Add(root);
            return_val.Add(ga_list);
            
            return return_val;
        }

        /// <summary>
        /// Linear search for the first node whose text matches exactly and case-sensitively;
        /// returns -1 when none does.
        /// </summary>
        private static int NodeIndex(TreeNodeCollection coll, string name)
        {
            for (int i = 0; i < coll.Count; i++)
            {
                if (coll[i].Text.Equals(name))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Same exact-text test as NodeIndex, returning only whether a match exists; the callers
        /// then scan again with NodeIndex.
        /// </summary>
        private static bool ContainsNode(TreeNodeCollection coll, string name)
        {
            for (int i = 0; i < coll.Count; i++)
            {
                if (coll[i].Text.Equals(name))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
