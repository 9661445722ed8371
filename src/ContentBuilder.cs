/*
 * Builds model files into .xnb content at run time. Add queues a file with its asset name,
 * importer and processor; Build runs the content pipeline's MSBuild targets in process, writing the
 * results to OutputDirectory, and returns null on success or the build's error text. The
 * processors are looked up in this program's own assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Build.Construction;
using Microsoft.Build.Evaluation;
using Microsoft.Build.Execution;
using Microsoft.Build.Framework;

namespace FrameEditorTool
{
    class ContentBuilder
    {
        /// <summary>The content pipeline's targets file, which the build copies beside the program.</summary>
        static readonly string pipelineTargets = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ContentPipeline.targets");

        readonly string buildDirectory = Path.Combine(Path.GetTempPath(), "FrameEditorTool", Guid.NewGuid().ToString());

        readonly List<string[]> items = new List<string[]>();

        public string OutputDirectory
        {
            get { return Path.Combine(buildDirectory, "bin"); }
        }

        public void Add(string filename, string name, string importer, string processor)
        {
            items.Add(new[] { filename, name, importer, processor });
        }

        public void Clear()
        {
            items.Clear();
        }

        public string Build()
        {
            // Mono's MSBuild can't add items to a Project once made, so the whole project is
            // written into a new root element for each build.
            ProjectRootElement root = ProjectRootElement.Create();
            root.AddImport(pipelineTargets);
            root.AddProperty("OutputPath", OutputDirectory + Path.DirectorySeparatorChar);
            root.AddItem("Reference", typeof(ContentBuilder).Assembly.Location);
            foreach (string[] item in items)
            {
                ProjectItemElement element = root.AddItem("Compile", item[0]);
                element.AddMetadata("Name", item[1]);
                if (item[2] != null)
                    element.AddMetadata("Importer", item[2]);
                if (item[3] != null)
                    element.AddMetadata("Processor", item[3]);
            }
            Project project = new Project(root);

            ErrorLogger logger = new ErrorLogger();
            BuildParameters parameters = new BuildParameters(ProjectCollection.GlobalProjectCollection);
            parameters.Loggers = new ILogger[] { logger };
            BuildManager.DefaultBuildManager.BeginBuild(parameters);
            BuildSubmission submission = BuildManager.DefaultBuildManager.PendBuildRequest(new BuildRequestData(project.CreateProjectInstance(), new[] { "Build" }));
            submission.ExecuteAsync(null, null);
            submission.WaitHandle.WaitOne();
            BuildManager.DefaultBuildManager.EndBuild();
            ProjectCollection.GlobalProjectCollection.UnloadProject(project);

            if (submission.BuildResult.OverallResult == BuildResultCode.Failure)
                return string.Join(Environment.NewLine, logger.Errors.ToArray());
            return null;
        }
    }
}
