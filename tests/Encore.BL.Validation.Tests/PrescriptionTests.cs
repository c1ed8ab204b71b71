/*
 * Tests the prescription and therapy-download validators. Each test builds a valid interaction
 * dated today, asserts no results, then removes or breaks one value and checks the key that comes
 * back.
 */
using System;
using Encore.DataContainers;
using Encore.DataContainers.Prescription;
using Xunit;

namespace Encore.BL.Validation.Tests
{
    public class PrescriptionTests
    {
        private static readonly DateTime Today = DateTime.UtcNow.Date;

        [Fact]
        public void BasePrescriptionIsNotDatedInTheFuture()
        {
            Assert.Empty(new BasePrescriptionValidator().Validate(new BasePrescriptionData { InteractionTime = Today }));
            // Today passes but two days ahead fails the date check.
            Assert.Equal(new[] { "InteractionVR_DateOutOfRange" },
                new BasePrescriptionValidator().Validate(new BasePrescriptionData { InteractionTime = Today.AddDays(2) }).Keys());
        }

        [Fact]
        public void MaskPrescriptionNeedsAMaskModel()
        {
            var prescription = new MaskPrescriptionData { InteractionTime = Today, Equipment = new EquipmentData { ID = 7 } };
            Assert.Empty(new MaskPrescriptionValidator().Validate(prescription));
            // A default prescription has DateTime.MinValue as its time and no equipment. The date
            // key appears twice, once before and once after the model key.
            Assert.Equal(new[] { "InteractionVR_DateOutOfRange", "MaskPrescriptionVR_MaskModelIDRequired", "InteractionVR_DateOutOfRange" },
                new MaskPrescriptionValidator().Validate(new MaskPrescriptionData()).Keys());
        }

        [Fact]
        public void HumidifierPrescriptionNeedsAHumidifierModel()
        {
            var prescription = new HumidifierPrescriptionData { InteractionTime = Today, Equipment = new EquipmentData { ID = 7 } };
            Assert.Empty(new HumidifierPrescriptionValidator().Validate(prescription));
            // An equipment id of 0 counts as no humidifier model.
            prescription.Equipment.ID = 0;
            Assert.Equal(new[] { "HumidifierPrescriptionVR_HumidifierModelIDRequired" }, new HumidifierPrescriptionValidator().Validate(prescription).Keys());
        }

        [Fact]
        public void AccessoryPrescriptionNeedsAnAccessory()
        {
            var prescription = new AccessoryPrescriptionData { InteractionTime = Today, Equipment = new EquipmentData { ID = 7 } };
            Assert.Empty(new AccessoryPrescriptionValidator().Validate(prescription));
            // A negative id counts as no accessory, just as 0 does for models.
            prescription.Equipment.ID = -1;
            Assert.Equal(new[] { "AccessoryPrescriptionVR_AccessoryIDRequired" }, new AccessoryPrescriptionValidator().Validate(prescription).Keys());
        }

        [Fact]
        public void TherapyDownloadNeedsFirstAndLastSessionTimes()
        {
            var download = new TherapyDownloadData { InteractionTime = Today, FirstSessionTime = Today.AddDays(-30), LastSessionTime = Today };
            Assert.Empty(new TherapyDownloadValidator().Validate(download));
            // Neither session time is set here, and each missing one adds its own key in
            // first-then-last order.
            Assert.Equal(new[] { "TherapyDownloadVR_FirstSessionTimeRequired", "TherapyDownloadVR_LastSessionTimeRequired" },
                new TherapyDownloadValidator().Validate(new TherapyDownloadData { InteractionTime = Today }).Keys());
        }
    }
}
