/*
 * Stand-in for part of the XNA Framework 4.0 content pipeline: the MSBuild task that
 * ContentPipeline.targets runs. For each source asset it imports the file with Assimp (the only
 * importers are "XImporter" and "FbxImporter", chosen by the Importer metadata or else by the
 * extension .x or .fbx), runs the processor named by the Processor metadata, found among the
 * PipelineAssemblies, and writes OutputDirectory/Name.xnb in the stand-in's text format. There is
 * no incremental build, no cache and no content other than node trees with bones and mesh positions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using Microsoft.Xna.Framework.Content.Pipeline.Graphics;

namespace Microsoft.Xna.Framework.Content.Pipeline.Tasks
{
    public class BuildContent : Task
    {
        static bool assimpLoaded;

        /// <summary>Files to build, with metadata Name, Importer (optional) and Processor.</summary>
        [Required]
        public ITaskItem[] SourceAssets { get; set; }

        /// <summary>Assemblies that hold the processors and the writers of their output.</summary>
        public ITaskItem[] PipelineAssemblies { get; set; }

        [Required]
        public string OutputDirectory { get; set; }

        public override bool Execute()
        {
            List<Assembly> assemblies = (PipelineAssemblies ?? new ITaskItem[0]).Select(item => LoadAssembly(item.ItemSpec)).ToList();
            foreach (ITaskItem asset in SourceAssets)
            {
                try
                {
                    NodeContent input = Import(asset.ItemSpec, asset.GetMetadata("Importer"));
                    object output = FindProcessor(asset.GetMetadata("Processor"), assemblies).Process(input);
                    Directory.CreateDirectory(OutputDirectory);
                    using (StreamWriter file = new StreamWriter(Path.Combine(OutputDirectory, asset.GetMetadata("Name") + ".xnb")))
                        new ContentWriter(file, assemblies).WriteObject(output);
                }
                catch (Exception e)
                {
                    Log.LogError(asset.ItemSpec + ": " + e.Message);
                    return false;
                }
            }
            return true;
        }

        /// <summary>The assembly already loaded from that file, so its types are the ones in use; else loads it.</summary>
        static Assembly LoadAssembly(string path)
        {
            string fullPath = Path.GetFullPath(path);
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                if (!assembly.IsDynamic && string.Equals(assembly.Location, fullPath, StringComparison.OrdinalIgnoreCase))
                    return assembly;
            return Assembly.LoadFrom(fullPath);
        }

        static IContentProcessor FindProcessor(string name, List<Assembly> assemblies)
        {
            foreach (Assembly assembly in assemblies)
                foreach (Type type in assembly.GetTypes())
                    if (type.Name == name && !type.IsAbstract && typeof(IContentProcessor).IsAssignableFrom(type))
                    {
                        IContentProcessor processor = (IContentProcessor)Activator.CreateInstance(type);
                        if (!processor.InputType.IsAssignableFrom(typeof(NodeContent)))
                            throw new InvalidContentException("Processor " + name + " does not take a NodeContent.");
                        return processor;
                    }
            throw new InvalidContentException("Cannot find the content processor \"" + name + "\".");
        }

        static NodeContent Import(string file, string importer)
        {
            if (string.IsNullOrEmpty(importer))
            {
                string extension = Path.GetExtension(file).ToLowerInvariant();
                importer = extension == ".x" ? "XImporter" : extension == ".fbx" ? "FbxImporter" : null;
                if (importer == null)
                    throw new InvalidContentException("No importer for files of type \"" + extension + "\"; only .x and .fbx can be imported.");
            }
            else if (importer != "XImporter" && importer != "FbxImporter")
                throw new InvalidContentException("Unknown importer \"" + importer + "\".");

            if (!assimpLoaded)
            {
                // The native library shipped in the AssimpNetter package needs a newer glibc than
                // Debian 12 has: use the system's libassimp5.
                Assimp.Unmanaged.AssimpLibrary.Instance.LoadLibrary("libassimp.so.5");
                assimpLoaded = true;
            }
            Assimp.Scene scene;
            try
            {
                using (Assimp.AssimpContext context = new Assimp.AssimpContext())
                    scene = context.ImportFile(file, Assimp.PostProcessSteps.None);
            }
            catch (Exception e)
            {
                throw new InvalidContentException(importer + " cannot read the file: " + e.Message, e);
            }
            HashSet<string> boneNames = new HashSet<string>(scene.Meshes.SelectMany(mesh => mesh.Bones).Select(bone => bone.Name));
            return Convert(scene, scene.RootNode, boneNames);
        }

        /// <summary>Nodes that a mesh's bones name become BoneContent; each mesh becomes a child of its node.</summary>
        static NodeContent Convert(Assimp.Scene scene, Assimp.Node node, HashSet<string> boneNames)
        {
            NodeContent content = boneNames.Contains(node.Name) ? new BoneContent() : new NodeContent();
            content.Name = node.Name;
            content.Transform = Convert(node.Transform);
            foreach (int index in node.MeshIndices)
            {
                Assimp.Mesh mesh = scene.Meshes[index];
                MeshContent meshContent = new MeshContent { Name = mesh.Name };
                foreach (System.Numerics.Vector3 v in mesh.Vertices)
                    meshContent.Positions.Add(new Vector3(v.X, v.Y, v.Z));
                content.Children.Add(meshContent);
            }
            foreach (Assimp.Node child in node.Children)
                content.Children.Add(Convert(scene, child, boneNames));
            return content;
        }

        /// <summary>Assimp's matrices act on column vectors, XNA's on row vectors: transpose.</summary>
        static Matrix Convert(System.Numerics.Matrix4x4 m)
        {
            return new Matrix(m.M11, m.M21, m.M31, m.M41, m.M12, m.M22, m.M32, m.M42,
                              m.M13, m.M23, m.M33, m.M43, m.M14, m.M24, m.M34, m.M44);
        }
    }
}
