/*
 * Scans the Visual Studio registry keys in the current-user and local-machine hives. For each
 * version subkey it collects registered project types from "Projects". It then resolves their
 * packages under "Packages" by distinct package GUID. A version becomes a product entry only when
 * both lists are non-empty. Every key is opened read-only and disposed after use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.AccessControl;
using Microsoft.Win32;

namespace vsslndepvis {
    static class RegistryHelper {
        internal static RegProductInfo[] GetPackages()
        {

            var products = new List<RegProductInfo>();

            // The current-user hive is read first. A version registered in both hives yields two
            // entries with different RegKeyName values.
            foreach (RegistryKey rkRoot in new RegistryKey[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                // A missing key returns null, and that hive is skipped.
                using (var rkVisualStudio = rkRoot.OpenSubKey(@"Software\Microsoft\VisualStudio", false))
                {
                    if (rkVisualStudio != null)
                    {
                        // Each subkey name is taken as a version and stored as Version without
                        // parsing.
                        foreach (string keyname in rkVisualStudio.GetSubKeyNames())
                        {
                            using (var rkVersion = rkVisualStudio.OpenSubKey(keyname, false))
                            {
                                if (rkVersion != null)
                                {

                                    List<RegProjectInfo> projects = new List<RegProjectInfo>();


                                    using (var rkKey = rkVersion.OpenSubKey("Projects", false))
                                    {
                                        if (rkKey != null)
                                        {
                                            // Each subkey name here is a project type GUID, kept
                                            // as ProjectTypeGuid.
                                            foreach (string s in rkKey.GetSubKeyNames())
                                            {
                                                using (var rk2 = rkKey.OpenSubKey(s, false))
                                                {
                                                    // GetValue(null) reads the key's default value,
                                                    // which supplies the project name.
                                                    var projName = rk2.GetValue(null);
                                                    var packageGuid = rk2.GetValue("Package");
                                                    var possibleProjectExtensions = rk2.GetValue("PossibleProjectExtensions");
                                                    var defaultProjectExtension = rk2.GetValue("DefaultProjectExtension");

                                                    // A project type needs both a name and a Package
                                                    // value. Entries without either are dropped.
                                                    if (projName != null && packageGuid != null)
                                                    {
                                                        // Extensions come from PossibleProjectExtensions
                                                        // first, then from DefaultProjectExtension, and
                                                        // otherwise "".
                                                        projects.Add(new RegProjectInfo
                                                        {
                                                            Project = projName.ToString(),
                                                            PackageGuid = packageGuid.ToString(),
                                                            ProjectTypeGuid = s,
                                                            PossibleProjectExtensions = possibleProjectExtensions != null ?
                                            possibleProjectExtensions.ToString() : defaultProjectExtension != null ? defaultProjectExtension.ToString() : ""
                                                        });
                                                    }
                                                }

                                            }
                                        }
                                    }


                                    List<RegPackageInfo> packages = new List<RegPackageInfo>();
                                    using (var rkKey = rkVersion.OpenSubKey("Packages", false))
                                    {
                                        if (rkKey != null)
                                        {

                                            // Distinct means a package shared by several project
                                            // types is looked up only once. GUIDs with no key or
                                            // no default value are skipped.
                                            foreach (string s in projects.Select(p => p.PackageGuid).Distinct())
                                            {
                                                using (var rk2 = rkKey.OpenSubKey(s))
                                                {
                                                    var package = rk2 != null ? rk2.GetValue(null) : null;

                                                    if (package != null)
                                                    {
                                                        packages.Add(new RegPackageInfo
                                                        {
                                                            PackageGuid = s,
                                                            Package = package.ToString()
                                                        });
                                                    }
                                                }

                                            }
                                        }
                                    }
                                    // Packages may cover fewer GUIDs than the projects refer to.
                                    // Only a version with no usable projects or no resolved
                                    // packages is dropped.
                                    if (packages.Count > 0 && projects.Count > 0)
                                    {
                                        products.Add(new RegProductInfo
                                        {
                                            Version = keyname,
                                            RegKeyName = rkVersion.Name,
                                            Packages = packages.ToArray(),
                                            Projects = projects.ToArray()
                                        });
                                    }
                                }
                            }

                        }
                    }

                }
            }

            // Returns an empty array when nothing is found, never null.
            return products.ToArray();
        }

        /// <summary>
        /// One registered project type. PackageGuid links it to a RegPackageInfo in the same
        /// product.
        /// </summary>
        internal class RegProjectInfo
        {
            internal string Project;
            internal string PackageGuid;
            internal string PossibleProjectExtensions;
            internal string ProjectTypeGuid;
        }

        /// <summary>
        /// The default value of one package key, paired with its GUID.
        /// </summary>
        internal class RegPackageInfo
        {
            internal string Package;
            internal string PackageGuid;
        }

        /// <summary>
        /// One Visual Studio version found under one hive, with its resolved packages and project
        /// types.
        /// </summary>
        internal class RegProductInfo
        {
            internal string Version;
            internal string RegKeyName;
            internal RegPackageInfo[] Packages;
            internal RegProjectInfo[] Projects;
        }

        internal class RegPackageProjectInfo
        {
            private RegProductInfo[] Products;
        }
    }
}
