/*
 * Stand-in for part of XNA Framework 4.0: Microsoft.Xna.Framework.Content. It loads this project's
 * own stand-in .xnb files, which are PLAIN TEXT, not XNA's binary format: one value per line,
 * numbers in invariant culture. A file holds one object: a line naming the reader type
 * (assembly-qualified), then that reader's lines; an empty reader line means null. Vectors are one
 * line "x y z", matrices one line of 16 numbers M11 M12 ... M44. There is no compression, no shared
 * resources and no type-reader manifest. ModelReader reads bones, meshes (each given one
 * SkinnedEffect) and the model's Tag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Content
{
    public class ContentLoadException : Exception
    {
        public ContentLoadException() { }
        public ContentLoadException(string message) : base(message) { }
        public ContentLoadException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class ContentManager
    {
        private readonly Dictionary<string, object> loaded = new Dictionary<string, object>();

        public ContentManager(IServiceProvider serviceProvider) : this(serviceProvider, string.Empty) { }

        public ContentManager(IServiceProvider serviceProvider, string rootDirectory)
        {
            ServiceProvider = serviceProvider;
            RootDirectory = rootDirectory;
        }

        public IServiceProvider ServiceProvider { get; }

        /// <summary>Relative to the application's base directory, unless absolute.</summary>
        public string RootDirectory { get; set; }

        /// <summary>
        /// Reads RootDirectory/assetName.xnb, or returns the instance already loaded under that
        /// name since the last Unload.
        /// </summary>
        public T Load<T>(string assetName)
        {
            if (!loaded.TryGetValue(assetName, out object asset))
            {
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, RootDirectory ?? string.Empty, assetName + ".xnb");
                if (!File.Exists(path))
                    throw new ContentLoadException("Error loading \"" + assetName + "\". File not found: " + path);
                var reader = new ContentReader(this, assetName, File.ReadAllLines(path));
                asset = reader.ReadObject<object>();
                loaded[assetName] = asset;
            }
            if (asset is T result)
                return result;
            throw new ContentLoadException("Error loading \"" + assetName + "\". The file holds "
                + (asset == null ? "null" : asset.GetType().FullName) + ", not " + typeof(T).FullName + ".");
        }

        /// <summary>Forgets every loaded asset, so the next Load reads the file again.</summary>
        public void Unload() { loaded.Clear(); }

    }

    /// <summary>Reads the lines of one stand-in .xnb file, in order.</summary>
    public sealed class ContentReader
    {
        private readonly string[] lines;
        private int next;

        internal ContentReader(ContentManager contentManager, string assetName, string[] lines)
        {
            ContentManager = contentManager;
            AssetName = assetName;
            this.lines = lines;
        }

        public ContentManager ContentManager { get; }
        public string AssetName { get; }

        /// <summary>The next line, as it is.</summary>
        public string ReadString()
        {
            if (next >= lines.Length)
                throw new ContentLoadException("Error loading \"" + AssetName + "\": unexpected end of file after line " + lines.Length + ".");
            return lines[next++];
        }

        public int ReadInt32()
        {
            string line = ReadString();
            if (!int.TryParse(line.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value))
                throw Malformed("an integer", line);
            return value;
        }

        public float ReadSingle()
        {
            string line = ReadString();
            if (!TryParseSingle(line.Trim(), out float value))
                throw Malformed("a number", line);
            return value;
        }

        /// <summary>One line "x y z".</summary>
        public Vector3 ReadVector3()
        {
            float[] v = ReadNumbers(3, "a vector (3 numbers)");
            return new Vector3(v[0], v[1], v[2]);
        }

        /// <summary>One line of 16 numbers, M11 M12 ... M44.</summary>
        public Matrix ReadMatrix()
        {
            float[] m = ReadNumbers(16, "a matrix (16 numbers)");
            return new Matrix(m[0], m[1], m[2], m[3], m[4], m[5], m[6], m[7],
                              m[8], m[9], m[10], m[11], m[12], m[13], m[14], m[15]);
        }

        /// <summary>
        /// Reads a reader-type line (empty: default(T)), then lets that reader read the object.
        /// </summary>
        public T ReadObject<T>()
        {
            string line = ReadString();
            string typeName = line.Trim();
            if (typeName.Length == 0)
                return default(T);

            Type type;
            try
            {
                type = Type.GetType(typeName, true);
            }
            catch (Exception e)
            {
                throw new ContentLoadException(Where() + ": cannot find reader type \"" + typeName + "\".", e);
            }
            if (!typeof(ContentTypeReader).IsAssignableFrom(type))
                throw new ContentLoadException(Where() + ": \"" + typeName + "\" is not a ContentTypeReader.");

            var reader = (ContentTypeReader)Activator.CreateInstance(type, true);
            object result = reader.ReadAny(this, null);
            if (result == null)
                return default(T);
            if (!(result is T typed))
                throw new ContentLoadException(Where() + ": reader \"" + typeName + "\" gave "
                    + result.GetType().FullName + ", not " + typeof(T).FullName + ".");
            return typed;
        }

        private float[] ReadNumbers(int count, string what)
        {
            string line = ReadString();
            string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != count)
                throw Malformed(what, line);
            var values = new float[count];
            for (int i = 0; i < count; i++)
                if (!TryParseSingle(parts[i], out values[i]))
                    throw Malformed(what, line);
            return values;
        }

        private static bool TryParseSingle(string s, out float value) =>
            float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

        private string Where() => "Error loading \"" + AssetName + "\", line " + next;

        private ContentLoadException Malformed(string expected, string line) =>
            new ContentLoadException(Where() + ": expected " + expected + ", found \"" + line + "\".");
    }

    /// <summary>Base of all content readers. Derive from ContentTypeReader&lt;T&gt;.</summary>
    public abstract class ContentTypeReader
    {
        internal ContentTypeReader() { }

        internal abstract object ReadAny(ContentReader input, object existingInstance);
    }

    public abstract class ContentTypeReader<T> : ContentTypeReader
    {
        protected ContentTypeReader() { }

        internal sealed override object ReadAny(ContentReader input, object existingInstance) =>
            Read(input, existingInstance == null ? default(T) : (T)existingInstance);

        protected internal abstract T Read(ContentReader input, T existingInstance);
    }

    /// <summary>
    /// Lines: bone count; per bone: name, parent index (-1 for none), transform (matrix line);
    /// mesh count; per mesh: name, parent bone index, bounding sphere centre (vector line),
    /// bounding sphere radius; then the model's Tag as an object.
    /// </summary>
    internal class ModelReader : ContentTypeReader<Model>
    {
        protected internal override Model Read(ContentReader input, Model existingInstance)
        {
            var service = input.ContentManager.ServiceProvider?.GetService(typeof(IGraphicsDeviceService)) as IGraphicsDeviceService;
            GraphicsDevice device = service?.GraphicsDevice;

            int boneCount = ReadCount(input);
            var bones = new List<ModelBone>();
            var parents = new int[boneCount];
            for (int i = 0; i < boneCount; i++)
            {
                string name = input.ReadString();
                parents[i] = input.ReadInt32();
                bones.Add(new ModelBone(i, name, input.ReadMatrix()));
            }
            for (int i = 0; i < boneCount; i++)
                if (parents[i] != -1)
                    bones[i].Parent = BoneAt(input, bones, parents[i]);

            int meshCount = ReadCount(input);
            var meshes = new List<ModelMesh>();
            for (int i = 0; i < meshCount; i++)
            {
                string name = input.ReadString();
                ModelBone parentBone = BoneAt(input, bones, input.ReadInt32());
                Vector3 center = input.ReadVector3();
                float radius = input.ReadSingle();
                meshes.Add(new ModelMesh(name, parentBone, new BoundingSphere(center, radius),
                    new Effect[] { new SkinnedEffect(device) }));
            }

            var model = new Model(bones, meshes);
            model.Tag = input.ReadObject<object>();
            return model;
        }

        private static int ReadCount(ContentReader input)
        {
            int count = input.ReadInt32();
            if (count < 0)
                throw new ContentLoadException("Error loading \"" + input.AssetName + "\": negative count " + count + ".");
            return count;
        }

        private static ModelBone BoneAt(ContentReader input, List<ModelBone> bones, int index)
        {
            if (index < 0 || index >= bones.Count)
                throw new ContentLoadException("Error loading \"" + input.AssetName + "\": bone index " + index + " is out of range.");
            return bones[index];
        }
    }
}
