using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Telderel.CAD.Common
{
    public static class FileSystemHelpers
    {
        /// <summary>
        /// Gets the base directory of the server application, if that can be determined; otherwise the
        /// current directory is used.
        /// </summary>
        /// <returns>The base directory path</returns>
        public static string GetBaseDirectory()
        {
            string basePath = AppDomain.CurrentDomain.BaseDirectory;

            // The BaseDirectory is useless, as it normally depends on settings of the shell that started the
            // server.  Using CurrentDirectory is no good either, because if the server is controlled by the
            // operating system, e.g. because it is started by a service, then the CurrentDirectory will be the
            // system32 folder.  So, we make an assumption here that any application is started from some id folder inside
            // its base directory, so when we detect a bin folder upward from the BaseDirectory, we substitute the
            // base directory with the parent folder of the bin folder.
            char sep = Path.DirectorySeparatorChar;
            // The path is cut at the first occurrence of a separator followed by "bin". This also
            // matches folders such as "binary", and a match at index 0 is ignored.
            if (basePath.IndexOf($"{sep}bin") > 0)
                basePath = basePath.Substring(0, basePath.IndexOf($"{sep}bin"));

            return basePath;
        }

        /// <summary>
        /// Starting at the directory given in the filename, or at the App_Data template folder of the base directory when
        /// the filename holds no directory, this method looks for a file with the given filename,
        /// and returns its full path.  If no file is found, an empty string is returned.
        /// <param name="filename">The name of the file to be found, optionally preceded by the directory
        /// in which the search starts</param>
        /// <param name="traverse">Should the search for the file be traversed downwards</param>
        /// </summary>
        public static string FindFile(string filename, bool traverse)
        {
            // Find the relative path, if any, and remove it from the filename.
            Stack<string> traverseDo = new Stack<string>();
            // A null or empty filename leaves the stack empty, so the method returns an empty
            // string.
            if(!string.IsNullOrEmpty(filename))
            {
                if (string.IsNullOrEmpty(Path.GetDirectoryName(filename)))
                {
                    char sep = Path.DirectorySeparatorChar;
                    // A bare filename is searched for under App_Data/Template below the base
                    // directory.
                    traverseDo.Push(Path.Combine(GetBaseDirectory(), $"App_Data{sep}Template"));
                }
                else
                {
                    traverseDo.Push(Path.GetDirectoryName(filename));
                    // Only the file name part is kept, because the directory part has already
                    // become the search start.
                    filename = Path.GetFileName(filename);
                }
            }

            // Traverse the folder tree depth first.
            string pathfound = string.Empty;
            // The search stops as soon as a match is found. Later files in the same directory can
            // still overwrite pathfound before the loop checks again.
            while(traverseDo.Count > 0 && string.IsNullOrEmpty(pathfound))
            {
                // Test current directory.
                string thisDirName = traverseDo.Pop();
                string[] files = null;
                try
                {
                    // If we are not allowed to access this directory, leave it and go on to the next.
                    files = Directory.GetFiles(thisDirName);
                }
                catch (UnauthorizedAccessException)
                {
                    continue;
                }
                catch (DirectoryNotFoundException)
                {
                    // This might happen, if a directory is removed between retrieval and access
                    // or if a subdirectory is a recursive link, to an upward directory
                    continue;
                }
                // Examine the files in this directory, until the file is found.
                foreach (string file in files)
                {
                    try
                    {
                        FileInfo fileInfo = new FileInfo(file);
                        // File names are compared case-insensitively, whatever the file system's
                        // own rules are.
                        if (string.Compare(fileInfo.Name, filename, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            pathfound = fileInfo.FullName;
                        }
                    }
                    catch (FileNotFoundException)
                    {
                        continue;
                    }
                }

                // If traversing is allowed, push all the directories to be examined onto the stack 
                // to traverse the folder tree depth first.
                if(traverse)
                {
                    string[] directories = null;
                    try
                    {
                        // If we are not allowed to access this directory, just go on to the next.
                        directories = Directory.GetDirectories(thisDirName);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // If a directory's subdirectories cannot be listed, that branch is skipped
                        // but the search carries on.
                        continue;
                    }
                    catch (DirectoryNotFoundException)
                    {
                        // This might happen, if a directory is removed between retrieval and access
                        // or if a subdirectory is a recursive link, to an upward directory
                        continue;
                    }
                    // Because a stack is used, the last subdirectory listed is searched first.
                    foreach (string dir in directories)
                        traverseDo.Push(dir);
                }
            }
            return pathfound;
        }
    }
}
