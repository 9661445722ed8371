/*
 * Stand-in for part of the XNA Framework 4.0 content pipeline: the content types an importer makes
 * and a processor turns into a model, the processor base class, and the writers of this project's
 * PLAIN TEXT .xnb files (the format the XNA stand-in's ContentManager reads: one value per line,
 * invariant culture, an object as its runtime reader's assembly-qualified name then that reader's
 * lines). Only node trees with bones and mesh positions are held: no vertex channels, indices,
 * materials, animations, opaque data or content references.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace Microsoft.Xna.Framework.Content.Pipeline
{
    /// <summary>Thrown by importers and processors; its message becomes the build error.</summary>
    public class InvalidContentException : Exception
    {
        public InvalidContentException(string message) : base(message) { }
        public InvalidContentException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>Lets the build run a ContentProcessor&lt;TInput, TOutput&gt; without knowing its types.</summary>
    public interface IContentProcessor
    {
        Type InputType { get; }
        object Process(object input);
    }

    public abstract class ContentProcessor<TInput, TOutput> : IContentProcessor
    {
        public abstract TOutput Process(TInput input);

        Type IContentProcessor.InputType => typeof(TInput);
        object IContentProcessor.Process(object input) => Process((TInput)input);
    }

    /// <summary>
    /// Base of all writers; derive from ContentTypeWriter&lt;T&gt;. A writer is found for a value
    /// whose type is exactly T.
    /// </summary>
    public abstract class ContentTypeWriter
    {
        internal ContentTypeWriter() { }

        internal abstract void WriteAny(ContentWriter output, object value);

        /// <summary>The assembly-qualified name of the ContentTypeReader that reads what Write writes.</summary>
        public abstract string GetRuntimeReader();
    }

    public abstract class ContentTypeWriter<T> : ContentTypeWriter
    {
        internal sealed override void WriteAny(ContentWriter output, object value) => Write(output, (T)value);

        protected internal abstract void Write(ContentWriter output, T value);
    }

    /// <summary>
    /// Writes the lines of one .xnb file. WriteObject finds the writer for a value among the
    /// ContentTypeWriter&lt;T&gt; types of this assembly and of the assemblies it is given.
    /// </summary>
    public sealed class ContentWriter
    {
        readonly TextWriter writer;
        readonly List<Assembly> assemblies = new List<Assembly> { typeof(ContentWriter).Assembly };

        public ContentWriter(TextWriter writer, IEnumerable<Assembly> writerAssemblies)
        {
            this.writer = writer;
            assemblies.AddRange(writerAssemblies);
        }

        public void Write(string value) => writer.WriteLine(value);
        public void Write(int value) => writer.WriteLine(value.ToString(CultureInfo.InvariantCulture));
        public void Write(float value) => writer.WriteLine(Number(value));
        public void Write(Vector3 v) => writer.WriteLine(string.Join(" ", Number(v.X), Number(v.Y), Number(v.Z)));

        public void Write(Matrix m)
        {
            writer.WriteLine(string.Join(" ", Number(m.M11), Number(m.M12), Number(m.M13), Number(m.M14),
                Number(m.M21), Number(m.M22), Number(m.M23), Number(m.M24), Number(m.M31), Number(m.M32),
                Number(m.M33), Number(m.M34), Number(m.M41), Number(m.M42), Number(m.M43), Number(m.M44)));
        }

        /// <summary>The runtime reader's line (empty for null), then the writer's lines.</summary>
        public void WriteObject(object value)
        {
            if (value == null)
            {
                writer.WriteLine();
                return;
            }
            ContentTypeWriter typeWriter = FindWriter(value.GetType());
            writer.WriteLine(typeWriter.GetRuntimeReader());
            typeWriter.WriteAny(this, value);
        }

        ContentTypeWriter FindWriter(Type valueType)
        {
            foreach (Assembly assembly in assemblies)
                foreach (Type type in assembly.GetTypes())
                    if (!type.IsAbstract && WritesType(type, valueType))
                        return (ContentTypeWriter)Activator.CreateInstance(type, true);
            throw new InvalidContentException("No ContentTypeWriter for " + valueType.FullName + ".");
        }

        static bool WritesType(Type type, Type valueType)
        {
            for (Type t = type.BaseType; t != null; t = t.BaseType)
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(ContentTypeWriter<>))
                    return t.GetGenericArguments()[0] == valueType;
            return false;
        }

        static string Number(float value) => value.ToString("R", CultureInfo.InvariantCulture);
    }
}

namespace Microsoft.Xna.Framework.Content.Pipeline.Graphics
{
    /// <summary>A node of an imported scene: its transform is relative to its parent.</summary>
    public class NodeContent
    {
        public NodeContent() { Children = new NodeContentCollection(this); }

        public string Name { get; set; }
        public Matrix Transform { get; set; } = Matrix.Identity;
        public NodeContent Parent { get; internal set; }
        public NodeContentCollection Children { get; }

        public Matrix AbsoluteTransform => Parent == null ? Transform : Transform * Parent.AbsoluteTransform;
    }

    /// <summary>A node's children: adding a node sets its Parent.</summary>
    public sealed class NodeContentCollection : Collection<NodeContent>
    {
        readonly NodeContent parent;

        internal NodeContentCollection(NodeContent parent) { this.parent = parent; }

        protected override void InsertItem(int index, NodeContent item)
        {
            item.Parent = parent;
            base.InsertItem(index, item);
        }
    }

    /// <summary>A node that skinned meshes are bound to.</summary>
    public class BoneContent : NodeContent { }

    /// <summary>A mesh: only its vertex positions, relative to the mesh node.</summary>
    public class MeshContent : NodeContent
    {
        public List<Vector3> Positions { get; } = new List<Vector3>();
    }
}

namespace Microsoft.Xna.Framework.Content.Pipeline.Processors
{
    /// <summary>A built model: bones (parents before children), meshes and a Tag, as ModelReader reads them.</summary>
    public class ModelContent
    {
        public List<ModelBoneContent> Bones { get; } = new List<ModelBoneContent>();
        public List<ModelMeshContent> Meshes { get; } = new List<ModelMeshContent>();
        public object Tag { get; set; }
    }

    public class ModelBoneContent
    {
        public ModelBoneContent(string name, int parentIndex, Matrix transform)
        {
            Name = name;
            ParentIndex = parentIndex;
            Transform = transform;
        }

        public string Name { get; }
        /// <summary>-1 for none.</summary>
        public int ParentIndex { get; }
        /// <summary>Relative to the parent bone.</summary>
        public Matrix Transform { get; }
    }

    public class ModelMeshContent
    {
        public ModelMeshContent(string name, int parentBoneIndex, BoundingSphere boundingSphere)
        {
            Name = name;
            ParentBoneIndex = parentBoneIndex;
            BoundingSphere = boundingSphere;
        }

        public string Name { get; }
        public int ParentBoneIndex { get; }
        /// <summary>In the parent bone's space.</summary>
        public BoundingSphere BoundingSphere { get; }
    }

    /// <summary>Writes the lines that Microsoft.Xna.Framework.Content.ModelReader reads.</summary>
    class ModelWriter : ContentTypeWriter<ModelContent>
    {
        protected internal override void Write(ContentWriter output, ModelContent value)
        {
            output.Write(value.Bones.Count);
            foreach (ModelBoneContent bone in value.Bones)
            {
                output.Write(bone.Name);
                output.Write(bone.ParentIndex);
                output.Write(bone.Transform);
            }
            output.Write(value.Meshes.Count);
            foreach (ModelMeshContent mesh in value.Meshes)
            {
                output.Write(mesh.Name);
                output.Write(mesh.ParentBoneIndex);
                output.Write(mesh.BoundingSphere.Center);
                output.Write(mesh.BoundingSphere.Radius);
            }
            output.WriteObject(value.Tag);
        }

        public override string GetRuntimeReader() => "Microsoft.Xna.Framework.Content.ModelReader, Microsoft.Xna.Framework";
    }
}
