using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace scdesigner
{
    public class SCETSExportedFile
    {
        /// <summary>
        /// Reads  an ETS5 exported csv-file. 
        /// </summary>
        /// <param name="filename">The absolute filepath to read from.</param>
        /// <returns>returns an object[] with following content: [0] -> root tree node with all structures; 
        /// [1] -> the list of all groupadresses</returns>
        public static Object[] ReadFile(string filename)
        {
            // The root node is returned as a container; its children are the main groups.
            TreeNode treeview = new TreeNode();
            string[] groupadresses = new string[0];

            //useless, but necessary for automatised changes in the expand/collapse function
            treeview.Nodes.Clear();

            //read the complete file into a string
            string contents = "";
            using (FileStream fs = File.OpenRead(filename))
            {
                byte[] b = new byte[fs.Length];
                fs.Read(b, 0, b.Length);
                // Decoded with the system ANSI code page, not UTF-8.
                contents = Encoding.Default.GetString(b);
            }

            //split the string into lines 
            string[] lines = contents.Split(new char[] { '\n' });
            
            //fill the tree
            //values to save the childnode where we are (first level, second level and final level)
            int firstLevel = -1;
            int secondLevel = -1;

            //parse through all lines
            for (int i = 1; i < lines.Length; i++)
            {

                //split the line with tabulator as delimiter
                string[] values = lines[i].Split(new char[] { '\t' });

                //eliminate linebreaks and cursor-return
                for (int j = 0; j < values.Length; j++)
                {
                    values[j] = values[j].Replace("\t", "");
                    values[j] = values[j].Replace("\r", "");
                    values[j] = values[j].Trim();
                }

                // Three columns: main group or group address rows, with the address in the last
                // column.
                if (values.Length == 3)
                {
                    //delete quotation
                    values[2] = values[2].Replace("\"", "");

                    //if there is something in the first column, it is a structure element
                    if (values[0].Length > 1)
                    {
                        //delete quotation
                        values[0] = values[0].Replace("\"", "");

                        //add new firstlevel-node; ending at the first "/"
                        treeview.Nodes.Add(new TreeNode(values[2].Substring(0, values[2].IndexOf("/")) + " " + values[0], 0, 0));

                        //increment firstlevel list counter
                        firstLevel++;

                        //reset secondlevel list counter
                        secondLevel = -1;
                    }
                    //if there is something in the second column, we have found a group address
                    else if (values[1].Length > 1)
                    {
                        //delete quotation
                        values[1] = values[1].Replace("\"", "");

                        //add new secondlevel-node; starting after the last "/" (and be cautious not to find anything, then start from the beginning)
                        treeview.Nodes[firstLevel].Nodes.Add(new TreeNode(values[2].Substring(values[2].LastIndexOf("/") + 1) + " " + values[1], 2, 2));

                        //increment secondlevel list counter
                        secondLevel++;

                        //save groupadress
                        groupadresses = SCDesigner.add(groupadresses, values[2] + ":" + values[1]);
                    }
                }
                else if (values.Length == 4)
                {
                    /////groupadress
                    //delete quotation
                    values[3] = values[3].Replace("\"", "");
                    try
                    {
                        //if there is something in the first column, it is a structure element
                        if (values[0].Length > 1)
                        {
                            //delete quotation
                            values[0] = values[0].Replace("\"", "");

                            //add new firstlevel-node; ending at the first "/"
                            treeview.Nodes.Add(new TreeNode(values[3].Substring(0, values[3].IndexOf("/")) + " " + values[0], 0, 0));

                            //increment firstlevel list counter
                            firstLevel++;

                            //reset secondlevel list counter
                            secondLevel = -1;
                        }
                        //if there is something in the second column, it is a sub structure element
                        else if (values[1].Length > 1)
                        {
                            //delete quotation
                            values[1] = values[1].Replace("\"", "");

                            //add new secondlevel-node; starting after the first "/" and ending at the last "/"
                            treeview.Nodes[firstLevel].Nodes.Add(new TreeNode(values[3].Substring(values[3].IndexOf("/") + 1, values[3].LastIndexOf("/") - values[3].IndexOf("/") - 1) + " " + values[1], 1, 1));

                            //increment secondlevel list counter
                            secondLevel++;
                        }
                        //if there is something in the third column, we have found a group address
                        else if (values[2].Length > 1)
                        {
                            //delete quotation
                            values[2] = values[2].Replace("\"", "");

                            //add new finallevel-node; starting after the last "/" (and be cautious not to find anything, then start from the beginning)
                            treeview.Nodes[firstLevel].Nodes[secondLevel].Nodes.Add(new TreeNode(values[3].Substring(values[3].LastIndexOf("/") + 1) + " " + values[2], 2, 2));

                            //save groupadress
                            groupadresses = SCDesigner.add(groupadresses, values[3] + ":" + values[2]);
                        }
                    }
                    catch (Exception e)
                    {
                        // When this header is present, a failing row is rebuilt from the address
                        // found at the start of the first column; other layouts rethrow.
                        if (lines[0].StartsWith("\"Übergeordnet\tGruppenadressen"))
                        {
                            if (values[0].IndexOf("/") > -1)
                            {
                                // The address is taken as the text before the first space of the
                                // first column, or the whole column when it has no space.
                                values[1] = values[0].IndexOf(" ") > -1 ? values[0].Substring(0, values[0].IndexOf(" ")) : values[0];
                            }

                            //delete quotation
                            values[3] = values[3].Replace("\"", "");
                            values[2] = values[2].Replace("\"", "");
                            values[1] = values[1].Replace("\"", "");
                            values[0] = values[0].Replace("\"", "").Replace(values[1], "").Replace("\t", "").Trim();

                            // Requires a three-part address like "1/2/3"; fewer parts throw out of
                            // the method.
                            string[] str = values[1].Split(new char[] { '/' });
                            String str1 = str[0];
                            String str2 = str[1];
                            String str3 = str[2];

                            //first part of the groupadress
                            if (!ContainsNode(treeview.Nodes, str1))
                            {
                                treeview.Nodes.Add(new TreeNode(str1, 0, 0));
                                firstLevel = treeview.Nodes.Count - 1;
                            }
                            else
                            {
                                firstLevel = NodeIndex(treeview.Nodes, str1);
                            }

                            //second part of the groupadress
                            if (!ContainsNode(treeview.Nodes[firstLevel].Nodes, str2))
                            {
                                //add new secondlevel-node; starting after the first "/" and ending at the last "/"
                                treeview.Nodes[firstLevel].Nodes.Add(new TreeNode(str2, 1, 1));
                                secondLevel = treeview.Nodes[firstLevel].Nodes.Count - 1;
                            }
                            else
                            {
                                secondLevel = NodeIndex(treeview.Nodes[firstLevel].Nodes, str2);
                            }

                            // Rows carrying only the address create the group levels but no entry.
                            if (values[0].Length != 0)
                            {
                                //add new finallevel-node; starting after the last "/" (and be cautious not to find anything, then start from the beginning)
                                treeview.Nodes[firstLevel].Nodes[secondLevel].Nodes.Add(new TreeNode(values[1].Substring(values[1].LastIndexOf("/") + 1) + " " + values[0], 2, 2));

                                //save groupadress
                                groupadresses = SCDesigner.add(groupadresses, values[1] + ":" + values[0]);
                            }
                        }
                        else
                        {
                            // Rethrowing with throw e resets the stack trace to this line.
                            throw e;
                        }
                    }
                }
            }
            return new Object[] { treeview, groupadresses };
        }

        //returns the index of the node in coll whose text is equal to name, or -1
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

        //returns whether coll contains one node whose text is equal to name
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
