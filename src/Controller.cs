using CaeMesh;
using CPSO.Forms;
using CPSO.Settings;

namespace CPSO
{
    public class Controller
    {
        public Controller()
        {
            Form = new FrmMain(this);
        }

        public Model Model { get; } = new Model();

        public FrmMain Form { get; }

        public PythonSettings PythonSettings { get; set; } = new PythonSettings();

        public void OpenMesh(string fileName)
        {
            Model.Mesh = InpFileReader.Read(fileName);
        }
    }

    public class Model
    {
        /// <summary>
        ///     The opened mesh; an empty one until a file is opened.
        /// </summary>
        public FeMesh Mesh { get; set; } = new FeMesh();
    }
}
